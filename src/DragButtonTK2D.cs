/*
 * Acts as a one-shot button. On the frame the left mouse button goes down over this object, it
 * sends message to target straight away. There is no release step, scaling or sprite swap. Start
 * looks up the up sprite id, adds a box collider if none exists and falls back to the main camera.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dSprite))]
[AddComponentMenu("2D Toolkit/GUI/DragButtonTK2D")]
public class DragButtonTK2D : MonoBehaviour {
	
	public Camera cam;

	public string ButtonUp;
	public AudioClip clipUp;
	public bool Active = true;
	
	public GameObject target;
	public string message;

	protected tk2dSprite sprite;
	protected int idButtonUp;
	
	protected Vector3 ClickSize = new Vector3(1.1f, 1.1f, 1.1f);
	
	void Start() {
		sprite = GetComponent<tk2dSprite>();
		
		idButtonUp = sprite.GetSpriteIdByName(ButtonUp);
		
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
			}
		}
	}
	
	protected void ClickBegan(Ray ray) {
		RaycastHit hit;

		// The hit is matched by GameObject name rather than by collider, so any object with the
		// same name also triggers the message.
		if (Physics.Raycast(ray, out hit) && hit.collider.name == name) {
			PlaySound(clipUp);
			
			if (target) {
				target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	protected void PlaySound(AudioClip source) {
	}
	
	protected void PlayScale(Vector3 size) {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", size, "time", 0.15f, "easetype", iTween.EaseType.linear, "ignoretimescale", true));
	}
}
