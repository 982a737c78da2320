/*
 * Controls one small ship spawned by the large ship. It flies in three phases timed by
 * actionTimer, is destroyed by the first bullet hit, and removes itself after falling or once it
 * passes z 0.
 */
using UnityEngine;
using System.Collections;

public class ScriptStarShipSmall : MonoBehaviour {
	
	public Transform show;
	
	int HP=1;
	public ParticleEmitter emitFire;
	public ParticleEmitter emitSmoke;
	public ParticleEmitter emitBurn;
	Transform cam;
	Transform iTransform;
	Rigidbody iRigidbody;
	bool isFall;	
	Vector3 lookingTo;
	float actionTimer;
	void Start () {
		emitFire.transform.parent=transform.parent;
		cam=GameObject.Find("MainCamera").transform;
		iTransform=transform;
		iRigidbody=rigidbody;
		init();
		// Each ship gets its own end time for the fast phase, between 1.2 and 1.5 seconds.
		randomTime=Random.Range(1.2f,1.5f);
	}
	void init(){
		iRigidbody.useGravity=false;
		isFall=false;
		HP=1;
		emitSmoke.emit=false;
		emitBurn.emit=false;
	}
	
	float randomTime=1;
	void Update () {
		if(!isFall){
			if(iTransform.position.z<0){
				Destroy(gameObject);
			}
			actionTimer+=Time.deltaTime;
			// The ship moves at speed 10 for half a second. It then moves at 30 while easing
			// toward a 90 degree turn about its right axis, and finally at 5 while easing toward a
			// half turn about world up. Velocity is set from the current forward each frame, so
			// the turning steers it.
			if(actionTimer<0.5f){
				iRigidbody.velocity=iTransform.forward*10;
			}else if(actionTimer<randomTime){
				iRigidbody.velocity=iTransform.forward*30;
				iTransform.rotation = Quaternion.Lerp(iTransform.rotation,Quaternion.AngleAxis(90,iTransform.right),Time.deltaTime*2.5f); 
			}else{
				iRigidbody.velocity=iTransform.forward*5;
				iTransform.rotation = Quaternion.Lerp(iTransform.rotation,Quaternion.AngleAxis(-180,Vector3.up),Time.deltaTime*2f); 
			}
		}
	}
	void FixedUpdate(){
		
	}
	/// <summary>
	/// HP starts at 1, so the first hit destroys the ship, with a smaller camera shake than the
	/// large ship's.
	/// </summary>
	void hitBullet(){
		if(!isFall){
			HP-=1;
			if(HP<=0){
				isFall=true;
				cam.SendMessage("shakeMainCamMin");
				iRigidbody.useGravity=true;
				if(Random.Range(0,2)==0)//bank left
				{
					iRigidbody.velocity= Vector3.back*15 + Vector3.right*7;
					iRigidbody.angularVelocity= Vector3.forward*7;
				}else//bank right
				{
					iRigidbody.velocity= Vector3.back*15 + Vector3.right*-7;
					iRigidbody.angularVelocity= Vector3.forward*-7;
				}
				StartCoroutine(waitForExplosion());
			}
		}
	}
	IEnumerator waitForExplosion(){
		emitSmoke.emit=true;
		emitBurn.emit=true;
		emitFire.transform.position=iTransform.position + Vector3.back*5;//effect position
		emitFire.emit=true;
		yield return new WaitForSeconds(0.5f);
		emitFire.emit=false;
		// The object is removed 3.5 seconds after the fatal hit.
		yield return new WaitForSeconds(3f);
		Destroy(gameObject);
	}
}
