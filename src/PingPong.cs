using UnityEngine;

public class PingPong : MonoBehaviour {
  private Vector3 startPos;
  private Vector3 endPos;
  public Vector3 endOffset;
  public float duration = 1.0f;
  public float delay;
  private Vector3 delta;
  private string state = "initialize";

  void Start () {
    startPos = transform.position;
    endPos = startPos + endOffset;
    state = "ready";
    // The first OnEnable was skipped, so the movement is started here.
    OnEnable();
  }

  void Update () {
    transform.position += delta * Time.deltaTime;
    // Turn back on passing endPos going out, or startPos coming back.
    Vector3 turn = Vector3.Dot(delta, endOffset) > 0 ? endPos : startPos;
    if (Vector3.Dot(turn - transform.position, delta) < 0) {
      transform.position = turn * 2f - transform.position;
      delta *= -1f;
    }
  }
  
  void OnEnable () {
    // The OnEnable that comes before Start is skipped, because startPos isn't stored yet.
    if (state == "initialize") {
      return;
    }
    transform.position = startPos;
    // Speed is endOffset per duration. For example, (0,2,0) over 1 s moves 2 units per second.
    delta = endOffset / duration;
  }
}
