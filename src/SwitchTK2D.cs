/*
 * Makes a two-state toggle from a tk2d sprite, and the state lives only in which sprite id is
 * shown. Press and release are tracked as in a push button. A release on this collider after a
 * press on it flips the sprite between ButtonOn and ButtonOff and sends the matching message to
 * targetOn or targetOff. SetON lets other code force a state and optionally send the same message.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dSprite))]
[AddComponentMenu("2D Toolkit/GUI/SwitchTK2D")]
public class SwitchTK2D : MonoBehaviour {
	
	public Camera cam;

	public string ButtonOn;
	public string ButtonOff;
	
	public AudioClip clipDown;
	public AudioClip clipUp;
	public bool Active = true;
	
	public GameObject targetOn;
	public string messageOn;
	public GameObject targetOff;
	public string messageOff;

	protected bool clicking;
	protected tk2dSprite sprite;

	protected Vector3 ClickSize = new Vector3(1.1f, 1.1f, 1.1f);

	protected int idButtonOn;
	protected int idButtonOff;
	
	/// <summary>
	/// True only while the on sprite is showing; any other sprite id reads as off.
	/// </summary>
	public bool On {
		get {
			return (sprite.spriteId == idButtonOn);
		}
	}
	
	/// <summary>
	/// Ids are resolved in Awake, so other scripts can call SetON from their Start.
	/// </summary>
	protected void Awake() {
		sprite = GetComponent<tk2dSprite>();
		
		idButtonOn = sprite.GetSpriteIdByName(ButtonOn);
		idButtonOff = sprite.GetSpriteIdByName(ButtonOff);
	
		if (collider == null) {
			BoxCollider collider = gameObject.AddComponent<BoxCollider>();
			
			Vector3 center = collider.extents;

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
		}
	}
	
	protected void ClickEnd(Ray ray) {
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit) && hit.collider == collider) {
			if (clicking) {
				PlaySound(clipUp);
				
				// From on it goes to off and messages targetOff; from any other sprite, including
				// the initial one, it goes to on.
				if (sprite.spriteId == idButtonOn) {
					sprite.spriteId = idButtonOff;
					
					if (targetOff) {
						targetOff.SendMessage(messageOff, SendMessageOptions.DontRequireReceiver);
					}
				} else {
					sprite.spriteId = idButtonOn;
					
					if (targetOn) {
						targetOn.SendMessage(messageOn, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
		
		// Cleared on every release, so a press that missed this switch cannot toggle it on a later
		// release.
		clicking = false;
		
		PlayScale(Vector3.one);
	}
	
	protected void PlaySound(AudioClip source) {
	}
	
	protected void PlayScale(Vector3 size) {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", size, "time", 0.15f, "easetype", iTween.EaseType.linear, "ignoretimescale", true));
	}

	/// <summary>
	/// Changes only the visible state and sends no message, the same as SetON(on, false).
	/// </summary>
	public void SetON(bool on) {
		if (on) {
			sprite.spriteId = idButtonOn;
		} else {
			sprite.spriteId = idButtonOff;
		}
	}
	
	/// <summary>
	/// With send true, the message for the new state is sent even if the switch was already in that
	/// state.
	/// </summary>
	public void SetON(bool on, bool send) {
		if (on) {
			sprite.spriteId = idButtonOn;
			
			if (send && targetOn) {
				targetOn.SendMessage(messageOn, SendMessageOptions.DontRequireReceiver);
			}
		} else {
			sprite.spriteId = idButtonOff;
			
			if (send && targetOff) {
				targetOff.SendMessage(messageOff, SendMessageOptions.DontRequireReceiver);	
			}
		}
	}
}
