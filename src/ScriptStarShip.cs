/*
 * Controls a large ship. Once run is called, it drifts toward negative z, spawns small ships every
 * two seconds and takes bullet hits until it falls. When it passes z 0 unharmed, or three seconds
 * after it is destroyed, init puts it back at its start point and the camera is sent
 * bonusDownCamera.
 */
using UnityEngine;
using System.Collections;

public class ScriptStarShip : MonoBehaviour {
	
	public Transform show;
	
	int HP=100;
	public GameObject [] ship;
	public Transform spawnPointSmallShip;
	public ParticleEmitter emitFire;
	public ParticleEmitter emitSmoke;
	public ParticleEmitter emitBurn;
	Transform cam;
	Transform iTransform;
	Rigidbody iRigidbody;
	bool isFall;
	Quaternion rotate;
	void Start () {
		// Moving the fire emitter to the ship's parent keeps the emitter where it is placed
		// instead of carrying it along with the ship.
		emitFire.transform.parent=transform.parent;
		cam=GameObject.Find("MainCamera").transform;
		iTransform=transform;
		iRigidbody=rigidbody;
		rotate=iTransform.rotation;
		init();
	}
	void init(){
		iTransform.position=new Vector3(0,40,70);
		iRigidbody.angularVelocity=Vector3.zero;
		iRigidbody.velocity=Vector3.zero;
		iTransform.rotation=rotate;
		iRigidbody.useGravity=false;
		isFall=false;
		HP=100;
		emitSmoke.emit=false;
		emitBurn.emit=false;
		// Spawning stays off until run is called again.
		isActive=false;
		counter=0;
	}
	bool isActive=false;
	void run(){
		iRigidbody.velocity=Vector3.back*1;
		isActive=true;
	}
	
	float counter=0;
	void Update () {
		if(!isFall){
			// This check is skipped while falling, so a destroyed ship is reset by
			// waitForExplosion instead.
			if(iTransform.position.z<0){
				init();
				cam.SendMessage("bonusDownCamera");
			}
		}
		if(isActive){
			if(iTransform.position.z<=70){
				counter+=Time.deltaTime;			
				// Example: at 60 frames per second the counter passes 2 on about the 121st frame.
				// One small ship then spawns, turned 75 degrees to one side or the other at
				// random.
				if(counter>2){
					counter=0;
					if(Random.Range(0,2)==0){
						Instantiate(ship[0],spawnPointSmallShip.position,Quaternion.AngleAxis(75f,Vector3.up));
					}else{
						Instantiate(ship[0],spawnPointSmallShip.position,Quaternion.AngleAxis(-75f,Vector3.up));
					}
				}
			}
		}
	}
	void hitBullet(){
		if(!isFall){
			HP-=1;
			if(HP<=0){
				isFall=true;
				cam.SendMessage("shakeMainCam");
				iRigidbody.useGravity=true;
				if(Random.Range(0,2)==0)//bank left
				{
					iRigidbody.velocity= Vector3.back*20 + Vector3.right*7;
					iRigidbody.angularVelocity= Vector3.forward*7;
				}else//bank right
				{
					iRigidbody.velocity= Vector3.back*20 + Vector3.right*-7;
					iRigidbody.angularVelocity= Vector3.forward*-7;
				}
				StartCoroutine(waitForExplosion());
			}else if(HP<25 && !emitBurn.emit){
				emitBurn.emit=true;
				cam.SendMessage("shakeMainCam");
				StartCoroutine(waitForExplosionFirst());
			}
		}
	}
	IEnumerator waitForExplosionFirst(){
		emitFire.transform.position=iTransform.position + Vector3.back*5;//effect position
		emitFire.emit=true;
		yield return new WaitForSeconds(0.5f);
		emitFire.emit=false;
	}
	/// <summary>
	/// Timeline after destruction: a fire burst for 0.5 s, a camera shake at 2 s, and the reset at
	/// 3 s.
	/// </summary>
	IEnumerator waitForExplosion(){
		emitSmoke.emit=true;
		emitBurn.emit=true;
		emitFire.transform.position=iTransform.position + Vector3.back*5;//effect position
		emitFire.emit=true;
		yield return new WaitForSeconds(0.5f);
		emitFire.emit=false;
		yield return new WaitForSeconds(1.5f);
		cam.SendMessage("shakeMainCam");
		yield return new WaitForSeconds(1f);
		init();
		cam.SendMessage("bonusDownCamera");
	}
}
