/*
 * Moves an object with the game's scroll vector plus its own sideways drift, both scaled by
 * GameControl's time multiplier. Init places the object, sends its drift toward the other side and
 * flips it to face that way. It deactivates itself below y −10.
 */
using UnityEngine;

public class Scroller : MonoBehaviour {
  public float wrapDistance = 4.0f;
  public float sideSpeed = 4.0f;

  public bool noFlip;
  public bool flipAroundY;

  private float direction = 1.0f;
  private Vector3 moveVector;
  private Vector3 startPos;
  private GameControl gameControl;
  
  void Awake () {
    gameControl = (GameControl) FindObjectOfType(typeof(GameControl));
  }

  void Init (Vector3 newPos) {
    // An object starting at negative x drifts right (+1); otherwise it drifts left (−1).
    if (newPos.x < 0) {
      direction = 1.0f;
    } else {
      direction = -1.0f;
    }
    if (gameControl.mode == "steering") {
      sideSpeed *= 0.1f;
    }
    moveVector = new Vector3(direction * sideSpeed, 0.0f, 0.0f);

    float offset = 0.0f;
    
    // When the camera is rolled within 5 degrees of 180, the object also gets a 180 degree X
    // rotation.
    if (Mathf.Abs(Mathf.DeltaAngle(Camera.main.transform.eulerAngles.z, 180)) < 5) {
      offset = 180;
    }

    if (noFlip) {
    } else if (direction == 1.0f) {
      if (flipAroundY) {
        transform.localEulerAngles = new Vector3(offset, 180.0f, 0.0f);
      } else {
        transform.localEulerAngles = new Vector3(offset, 0.0f, 180.0f);
      }
    } else {
      transform.localEulerAngles = new Vector3(offset, 0.0f, 0.0f);
    }

    transform.position = newPos;
    startPos = transform.position;
  }
  
  void Update () {
    transform.position += gameControl.scrollVector * Time.deltaTime * gameControl.timeMultiplier;
    if (gameControl.mode == "easy") {
      transform.position += moveVector * Time.deltaTime * gameControl.timeMultiplier;
    } else if (!gameControl.dashing) {
      transform.position += moveVector * Time.deltaTime * gameControl.timeMultiplier;
    }
    if (transform.position.y < -10.0f) {
      gameObject.SetActive(false);
    }
    if (wrapDistance > 0) {
      float progress = (transform.position.x - startPos.x) * direction;
      // For example, with direction −1, start x 2 and wrapDistance 4, reaching x −2 gives progress
      // 4, so x jumps back to 2.
      if (progress >= wrapDistance) {
        transform.position -= new Vector3(wrapDistance, 0.0f, 0.0f) * direction;
      }
    }
  }
}
