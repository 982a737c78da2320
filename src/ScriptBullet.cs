/*
 * Controls a fired missile that lives for three seconds or until its trigger touches an object
 * tagged StarShip. fire shows the trail and gives the missile a random roll, and Update counts the
 * lifetime and then calls resetBullet. On a hit, the missile plays the impact effect, notifies the
 * ship through SendMessage("hitBullet"), and parks itself 100 units behind the origin with zero
 * velocity.
 */
using UnityEngine;

public class ScriptBullet : MonoBehaviour {
	
	Transform iTransform;
	Rigidbody iRigidbody;
	
	public Renderer missile;
	bool isFire;
	public ParticleSystem effectHit ;
	
	float missileLife = 3;
	float counter = 0;
	
	// Use this for initialization
	void Start () {
		iTransform = transform;
		iRigidbody = rigidbody ;
		
	}
	
	void fire(){
		isFire = true ;
		GetComponent<TrailRenderer>().renderer.enabled = true ;
		// Detaching the effect from the bullet lets it play where the hit happened after the
		// bullet is moved away.
		effectHit.transform.parent = iTransform.parent;
		missile.transform.localRotation = Quaternion.AngleAxis( Random.Range(0,360) , Vector3.forward);
		
	}
	
	// Update is called once per frame
	void Update () {
		if (isFire){
			if (counter<missileLife) {
				counter += Time.deltaTime;
			}else{
				isFire = false;
				counter = 0;
				resetBullet();
				
			}
		}
	}
	 
	bool isHitShip;
	void hitShip(Transform t){
		effectHit.transform.position = iTransform.position;
		effectHit.Play();
		// isFire stays true after a hit, so Update still runs out the lifetime and then calls
		// resetBullet.
		iTransform.position = Vector3.back*100;
		iRigidbody.velocity = Vector3.zero;
		GetComponent<TrailRenderer>().renderer.enabled = false;
	}
	
	void resetBullet(){
		isHitShip = false;
		GetComponent<TrailRenderer>().renderer.enabled = false ;
		iTransform.position = Vector3.back*100;
		iRigidbody.velocity = Vector3.zero;
	}
	
	
	void OnTriggerEnter (Collider hit)	{
		if (hit.tag == "StarShip") {
			isHitShip = true;
			hitShip(hit.transform);
			hit.collider.gameObject.SendMessage("hitBullet");
			
		}
	}
	
	
}
