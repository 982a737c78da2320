/*
 * A basketball scores by passing three trigger checkpoints in order, and the points depend on what
 * it touched on the way. The collision callbacks set contact flags that OnTriggerEnter reads when
 * the last checkpoint is reached. Update runs a timed skill that stops the ball and then sends it
 * toward the net. FixedUpdate keeps the shadow under the ball and, after a score, briefly pulls
 * the ball toward the net's center. resetParamiter clears the per-shot state and registers the
 * ball with the sound manager; Start calls it once.
 */
using UnityEngine;

public class ScriptBall : MonoBehaviour {
	
	private int				step = 0;
	private Rigidbody    	iRigidbody;
    private Transform    	iTransform;
	public ParticleSystem 	effect;
	
	// effect
	public Transform	shadow;
	
	//parameter
    private Transform		centerLoopNet;
    private float         	timerCenter;
	
	private ScriptControl	mainCam;
	private ScriptHoop		mainHoop;
	private Transform		hoop;
	private Transform		loop;
	private ScriptBoard		board;
	private ScriptSoundManager smg;
	
	
	private bool  isSkill3		  	= false;
	private float skill3Counter   	= 0;
	private bool  isWithWall 		= false;
	private bool  isWithHoopAndLoop = false;
	private bool  scoreWithoutLoop 	= false;
	
	private bool stayOnGround		= false;
	private bool isOnGround			= false;
	private bool HoopStump			= false;
	
	// sound
	private AudioSource audioBall;
	private AudioSource audioHoop;
	private AudioSource audioLoop;
	private bool 		isSoundActive 		= false;
	private float 		volumeloopDecrease 	= 1;

	//create object
	void Start(){
		iRigidbody = rigidbody;
        iTransform = transform;
        mainCam    			=	GameObject.Find("MainCamera").GetComponent<ScriptControl>();
        centerLoopNet 		= 	GameObject.Find("NET").transform;
		hoop 				= 	GameObject.Find("HoopRenderAll").transform;
		loop 				= 	GameObject.Find("LOOP").transform;
		mainHoop 			= 	GameObject.Find("MainHoop").GetComponent<ScriptHoop>();
		board 				= 	GameObject.Find("Board").GetComponent<ScriptBoard>();
		smg					= 	GameObject.Find("SoundManeger").GetComponent<ScriptSoundManager>();
		
		effect.Stop ();
		
		shadow.parent = iTransform.parent;
		shadow.rotation = Quaternion.identity;
		
		iTransform.rotation = Random.rotation;
	
		resetParamiter();
	}
	
	void Update(){
		if(isSkill3){
			skill3Counter+= Time.deltaTime;
			// Between 0.8 and 0.9 seconds after activation the ball is held still with a fixed
			// spin every frame. After that it gets one velocity of five times its offset to a
			// point 0.25 above the net, so a 2-unit offset gives speed 10.
			if(skill3Counter>0.8f && skill3Counter <= 0.9f){
				iRigidbody.velocity = Vector3.zero;
				iRigidbody.angularVelocity = Vector3.left;
			}else if(skill3Counter>0.9f){
				Vector3 t = centerLoopNet.position + Vector3.up*0.25f - iTransform.position;
				iRigidbody.velocity = t*5;
				isSkill3 = false;
			}
		}
	}
	
	// check for make score
	void OnTriggerEnter(Collider hit){
    	// The step only advances when checkpoints are hit in sequence, so entering them out of
    	// order does not score. Once step is 3, nothing more scores until resetParamiter sets it
    	// back to 0.
    	if ( hit.name == "CheckScore1" && 	step == 0) step = 1;
		if ( hit.name == "CheckScore2" && 	step == 1) step = 2;
		if ( hit.name == "CheckScore3" && 	step == 2){
			step = 3;
			// The net volume comes from the downward speed: a y velocity of -6 gives about 2.
			smg.hitNet((iRigidbody.velocity.y+0.01f)/-3);
			// A nonzero timer starts the centering in FixedUpdate for 0.15 seconds.
			timerCenter = 0.15f;
			
			
			// Wall contact is tested before hoop contact, so touching both the wall and the hoop
			// still gives 3 points.
			if(!isWithHoopAndLoop && !isWithWall){
				board.addScore(3);
				scoreWithoutLoop = true;
				// Only horizontal speed is halved on a clean shot; vertical speed is kept.
				iRigidbody.velocity =new Vector3(iRigidbody.velocity.x/2,iRigidbody.velocity.y,iRigidbody.velocity.z/2);
				centerLoopNet.SendMessage("animateMore");
				isSkill3 = false;
				
				effect.Stop ();
				
				GlobalVar.ballPoint++;
			}else if(isWithWall){
				board.addScore(3);
				iRigidbody.velocity =new Vector3(iRigidbody.velocity.x/2,iRigidbody.velocity.y/2,iRigidbody.velocity.z/2);
				centerLoopNet.SendMessage("animate");
				isSkill3 = false;
				
				effect.Stop ();
				
				GlobalVar.ballPointWall++;
				GlobalVar.ballPoint++;
			}else{
				board.addScore(2);
				iRigidbody.velocity =new Vector3(iRigidbody.velocity.x/2,iRigidbody.velocity.y/2,iRigidbody.velocity.z/2);
				centerLoopNet.SendMessage("animate");
				isSkill3 = false;
				
				effect.Stop ();
				
				GlobalVar.ballPoint++;
			}
			mainHoop.gotScore();
			mainCam.camBack();
		}
	}
	
	// sound and check ball out
	void OnCollisionExit(Collision hit){
    	if ( hit.collider.name == "Ground"){
			stayOnGround = false;
		}
	}
	
	void OnCollisionEnter(Collision hit){
		if ( hit.collider.name == "Ground"){
			// Ground contact counts as wall contact for scoring.
			isWithWall = true;
			stayOnGround = true;
        	// The random push is applied only on the first ground contact since the last reset.
        	if(!isOnGround){
				isOnGround = true;
				iRigidbody.AddForceAtPosition(Random.onUnitSphere*10, Vector3.up);
				
			}
			if(isSoundActive){
				audioBall.volume = (iRigidbody.velocity.y + 0.025f)/8;
				smg.RandomSoundBall(audioBall);
				audioBall.Play();
			}
			
		}else if(hit.collider.tag == "Wall"){
			isWithWall = true;
			// Wall bounce sounds are skipped while the ball rests on the ground.
			if(!stayOnGround && isSoundActive){
				audioBall.volume = 0.5f;
				smg.RandomSoundBall(audioBall);
				audioBall.Play();
			}
		}else if(hit.collider.name == "LoopCollision"){
			isWithHoopAndLoop = true;
			// No shake after a clean score, or while an iTween component is still on the loop.
			if(!scoreWithoutLoop && loop.GetComponent("iTween") == null){
				iTween.ShakeScale(loop.gameObject, Vector3.one*0.1f, 0.2f);
			}
			smg.hitLoop((iRigidbody.velocity.magnitude + 0.025f)/1.5f * volumeloopDecrease);
			// Each loop or hoop hit lowers the multiplier: 1, then 0.4, then -0.2.
			volumeloopDecrease -= 0.6f;
			
		}else if(hit.collider.transform.parent != null && hit.collider.transform.parent.name == "HoopCollisionAll" ){
			isWithHoopAndLoop = true;
			// The hoop shake and sound happen at most once per reset.
			if(!HoopStump){
				HoopStump = true;
				if(hoop.GetComponent("iTween") == null){
					iTween.ShakeScale(hoop.gameObject, new Vector3(1,1,0)*0.025f, 0.15f);
				}
				smg.hitHoop((iRigidbody.velocity.magnitude + 0.1f)/1.5f * volumeloopDecrease);
				volumeloopDecrease -= 0.6f;
			}
		}
	}
	
	//some logic 
    void FixedUpdate(){
		if(iTransform.position.y > 0){
			// The shadow shrinks and fades with height: at y=2 the scale is 0.3 and the alpha is
			// 0.25.
			shadow.localScale = Vector3.one*(0.4f - iTransform.position.y/20);
			shadow.renderer.material.color =  new Color(1,1,1, 1/iTransform.position.y/2);
		}
		
		shadow.position = new Vector3(iTransform.position.x, 0.005f, iTransform.position.z);
		// normal center position
		if(timerCenter>0){
            timerCenter -= Time.fixedDeltaTime;
            // The lerp factor is fixedDeltaTime*50, so a 0.02 step gives 1 and snaps x and z to
            // the net center.
            iTransform.position = Vector3.Lerp(iTransform.position, new Vector3(centerLoopNet.position.x, iTransform.position.y, centerLoopNet.position.z), Time.fixedDeltaTime*50);
        }
    }
	
	void resetParamiter(){
		isOnGround		= false;
		HoopStump		= false;
		step 			= 0;
		iRigidbody.velocity = Vector3.zero;
        iTransform.rotation = Random.rotation;
        iRigidbody.angularVelocity = (Vector3.left*10);
		isWithWall 		= false;
		isWithHoopAndLoop = false;
		scoreWithoutLoop = false;
		isSkill3 		= false;
		skill3Counter 	= 0;
		
		volumeloopDecrease = 1;
		
		// Sound stays on from here until noSoundBall is called.
		audioBall		= smg.setNewBall(transform.GetComponent<ScriptBall>());
		isSoundActive 	= true;
	}
	
	 //skill3
	 void activeSkill3(){
		isSkill3 = true;
		// The check keeps an already playing effect from restarting.
		if(!effect.isPlaying){
			effect.Play ();
		}
	}
	
	// no sound ball
	public void noSoundBall(){
		// This only mutes ground and wall bounces; loop and hoop sounds ignore this flag.
		isSoundActive = false;   	
	}
}
