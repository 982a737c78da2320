/*
 * Turns a tk2d sprite into a push button driven by the left mouse button. Update raycasts from the
 * camera on press and on release. A press on this object's collider sets clicking, enlarges the
 * button and shows the down sprite. A release on the same collider while clicking sends message to
 * target. Every release restores the normal scale and the up sprite, whether or not the press hit.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dSprite))]
[AddComponentMenu("2D Toolkit/GUI/ButtonTK2D")]
public class ButtonTK2D : MonoBehaviour {
	
	public Camera cam;

	public string ButtonUp;
	public string ButtonDown;
	public AudioClip clipDown;
	public AudioClip clipUp;
	public bool Active = true;
	
	public GameObject target;
	public string message;

	protected bool clicking;
	protected tk2dSprite sprite;

	/// <summary>
	/// Scale tweened to while pressed; 1.1 makes the button 10% larger on each axis.
	/// </summary>
	protected Vector3 ClickSize = new Vector3(1.1f, 1.1f, 1.1f);

	protected int idButtonUp;
	protected int idButtonDown;
	/// <summary>
	/// Sprite ids are looked up once here, so changing ButtonUp or ButtonDown afterwards has no
	/// effect.
	/// </summary>
	protected void Awake() {
		sprite = GetComponent<tk2dSprite>();
		
		idButtonUp = sprite.GetSpriteIdByName(ButtonUp);
		idButtonDown = sprite.GetSpriteIdByName(ButtonDown);
	
		if (collider == null) {
			BoxCollider collider = gameObject.AddComponent<BoxCollider>();
			
			Vector3 center = collider.extents;

			// Gives the added box a z half-extent of 0.2, so it is 0.4 units deep.
			center.z = 0.2f;
			
			collider.extents = center;
		}
		
		if (cam == null) {
			cam = Camera.main;	
		}
	}
	
	void Update() {
		if (Active) {
			if (Input.GetMouseButtonDown(0)) {
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				
				ClickBegan(ray);
			} else if (Input.GetMouseButtonUp(0)) {
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				
				ClickEnd(ray);
			}
		}
	}
	
	protected void ClickBegan(Ray ray) {
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit) && hit.collider == collider) {
			PlaySound(clipDown);
			
			clicking = true;
			
			PlayScale(ClickSize);

			sprite.spriteId = idButtonDown;
		}
	}
	
	protected void ClickEnd(Ray ray) {
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit) && hit.collider.collider == collider) {
			if (clicking) {
				PlaySound(clipUp);
				if (target) {
					target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		
		// Runs on every release, so a press that slid off or started elsewhere still returns the
		// button to its idle look.
		clicking = false;
		
		PlayScale(Vector3.one);

		sprite.spriteId = idButtonUp;
	}
	
	protected void PlaySound(AudioClip source) {
	}
	
	protected void PlayScale(Vector3 size) {
		// The tween lasts 0.15 s and ignores the time scale, so it still plays while the game is
		// paused.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", size, "time", 0.15f, "easetype", iTween.EaseType.linear, "ignoretimescale", true));
	}
}
