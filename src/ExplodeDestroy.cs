/*
 * Moves the player object sideways toward the pointer while GameControl is in steering mode. It
 * switches between two animation clips when GameControl reports a dash change. On Explode it plays
 * its sounds, spawns the effect prefab and removes itself. Awake must run first, because it finds
 * the GameControl and sets the tracking plane that Update and Explode rely on.
 */
using UnityEngine;

using Bradenix;
using Bradenix.Game;


public class ExplodeDestroy : MonoBehaviour
{
	public Transform explosion; //Prefab
	public AudioClip explodeSound;
	public AudioClip[] sayings;
	public float sayingDelay = 0.8f;

	GameControl gameControl;
	Animation animation;
	/// <summary>
	/// Both clip names stay empty unless the child Animation has exactly two clips; OnDisable
	/// treats an empty animDash as meaning no dash listener was added.
	/// </summary>
	string animNormal = string.Empty;
	string animDash = string.Empty;
	float speed = 10.0f;
	/// <summary>
	/// A plane facing along z through the starting position; Update projects the pointer onto it to
	/// get a target x.
	/// </summary>
	Plane playerPlane;

	void Awake()
	{
		gameControl = (GameControl)GameObject.FindObjectOfType(typeof(GameControl));

		animation = transform.GetComponentInChildren<Animation>();
		if (animation && animation.GetClipCount() == 2)
		{
			//Register for callback
			gameControl.dashListener += DashingChanged;

			int index = 0;
			// Clips are assigned in enumeration order, so the first is the normal clip and the
			// second is the dash clip.
			foreach (AnimationState state in animation)
			{
				if (index == 0) animNormal = state.name;
				if (index == 1) animDash = state.name;
				index++;
			}
		}

		//Update player location
		playerPlane.SetNormalAndPosition(new Vector3(0f, 0f, 1f), transform.position);
	} //Awake

	void Update()
	{
		//Player can't move, unless swipe
		if (gameControl.mode != "steering") return;

		Vector3 playerPos = transform.position;
		float posX = playerPos.x;

		//
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		float dist;

		//use the ground plane to track
		if (playerPlane.Raycast(ray, out dist)) posX = ray.GetPoint(dist).x;

		// Covers 10% of the remaining gap each frame: from x=0 toward x=5 it goes to 0.5, then
		// 0.95.
		float lerpX = playerPos.x + ((posX - playerPos.x) * 0.1f); //speed
		transform.position = new Vector3(lerpX, playerPos.y, playerPos.z);
	} //Update

	void DashingChanged(bool dashing)
	{
		if (dashing) animation.CrossFade(animDash, 0.1f);
		else animation.CrossFade(animNormal, 0.1f);
	} //DashingChanged

	public void Explode()
	{
		//Shouldn't explode
		if (gameControl.state != "playing") return;

		if (explodeSound) gameControl.SoundPlay(explodeSound);

		//Kiss of death
		if (sayings.Length > 0) gameControl.SoundPlayDelay(sayings[Random.Range(0, sayings.Length)], sayingDelay );

		//Explode before dying
		if (explosion) Instantiate(explosion, transform.position, transform.rotation);

		Destroy(gameObject, 0.01f);
	} //Explode

	void DoSaying()
	{
		if (sayings.Length > 0) gameControl.SoundPlay(sayings[Random.Range(0, sayings.Length)]);
		Destroy(gameObject, 0.01f);
	} //DoSaying

	void OnDisable()
	{
		if (animDash != string.Empty) gameControl.dashListener -= DashingChanged;
	} //OnDisable
} //ExplodeDestroy
