/*
 * Animates one carousel icon through messages from the inventory: SetPosition, Lock, Unlock,
 * Select and Turbo. SetPosition fixes the start position that Update moves it from. Each frame, a
 * selected icon is pushed 2 units along negative local z and grows toward scale 4. It spins unless
 * locked. An unselected icon returns to its start and eases back to its rest angle and rest scale.
 * Lock and Unlock set which textures Select swaps between.
 */
using UnityEngine;

public class Icon : MonoBehaviour {

	float  parentTargetX;
	Vector3 startPos;
	float targetScale;
	bool isSelected;
	float scale = 0.5f;
	float turbo = 1.0f;
	bool zoom = true; // back icons don't seem right until you get closer
	Vector3 restAngle = new Vector3(0, 0, 0);
	float restScale = 2.0f;
	Material baseMaterial;
	bool locked;

	public Texture2D selectedTexture;
	public Texture2D unselectedTexture;
	public Texture2D lockedTexture;

	void Awake () {
		MeshRenderer renderer = gameObject.GetComponentInChildren<MeshRenderer>();
		baseMaterial = renderer.material;
		// With zoom on, the rest pose is a 40 degree yaw at scale 1.5.
		if (zoom) {
			restAngle = new Vector3(0.0f, 40.0f, 0.0f);
			restScale = 1.5f;
		} else {
			restAngle = new Vector3(0.0f, 0.0f, 0.0f);
			restScale = 2.5f;
		}
		targetScale = restScale;
	}

	void ChangeTexture (Texture2D newTexture) {
		baseMaterial.mainTexture = newTexture;
	}

	/// <summary>
	/// The array needs at least two textures: [0] is shown when selected and [1] when not. The
	/// unselected one goes on at once.
	/// </summary>
	void Unlock (Texture2D[] newTextures) {
		selectedTexture = newTextures[0];
		unselectedTexture = newTextures[1];
		locked = false;
		baseMaterial.mainTexture = newTextures[1];
	}

	void Lock (Texture2D[] newTextures) {
		locked = true;
		selectedTexture = newTextures[0];
		unselectedTexture = newTextures[1];
		baseMaterial.mainTexture = newTextures[1];
	}

	void SetPosition (Vector3 newPos) {
		transform.localPosition = newPos;
		// startPos is the base for every later position in Update, so this must run before the
		// icon is shown.
		startPos = transform.localPosition;
		parentTargetX = transform.parent.position.x - transform.localPosition.x;
		if (zoom) {
			transform.localEulerAngles = restAngle;
		} else {
			transform.localEulerAngles = restAngle;
		}
	}

	void Update () {

		if (isSelected) {
			transform.localPosition = startPos + new Vector3(0f, 0f, -2f);
			if (zoom) {
				targetScale = 4.0f;
				// World x is pinned to zero, so the selected icon sits at the carousel's centre
				// line.
				transform.position = new Vector3(0, transform.position.y, transform.position.z);
			}
			if (locked) {
				transform.localEulerAngles = restAngle;
			} else {
				// The spin is 50 degrees per second times turbo.
				transform.Rotate(0.0f, Time.deltaTime * 50.0f * turbo, 0.0f);
				// turbo eases back to 1 at half its excess per second. After Turbo sets it to 10,
				// the first second brings it down to about 5.5.
				turbo += (1.0f - turbo) * Time.deltaTime * 0.5f;
			}
		} else {
			turbo = 1.0f;
			transform.localPosition = startPos;
			if (zoom) {		
				targetScale = restScale;
			}
			transform.localEulerAngles = Vector3.RotateTowards(transform.localEulerAngles, restAngle, 1.0f, 5.00f);
		}
		// Scale closes the gap to targetScale by ten times deltaTime each frame. Going from 1.5
		// toward 4 at 0.02 s per frame, the first step adds 0.5.
		scale += (targetScale - scale) * Time.deltaTime * 10.0f;
		transform.localScale = new Vector3(scale, scale, scale);
	}

	void Turbo () {
		turbo = 10.0f;
		baseMaterial.mainTexture = selectedTexture;
	}

	void OnEnable () {
		turbo = 1.0f;
	}

	void Select (bool isFocused) {
		isSelected = isFocused;
		if (isSelected) {
			// The angles are zeroed so the spin starts from the front each time the icon is
			// selected.
			transform.localEulerAngles = new Vector3(0, 0, 0);
			baseMaterial.mainTexture = selectedTexture;
		} else {
			baseMaterial.mainTexture = unselectedTexture;
		}
	}
}
