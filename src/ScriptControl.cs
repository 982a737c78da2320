/*
 * Turns mouse or touch drags into basketball throws, runs each game mode's timers and end checks,
 * and drives the camera and on-screen texts for the menus and results. Menu buttons call the Press
 * methods, which set GlobalVar.gamemode, reset counters and start coroutines that set gameStart
 * after a delay. Update reads input only while gameStart is true, and calls updateGamePlay every
 * frame. updateGamePlay watches GlobalVar counters to trigger stage changes and, after a
 * two-second grace period, resultReport, which pays out money and saves. The flags gameStart,
 * isStartGame, isWaitNextStage, isEndGame and timeWaitForResult are shared by all these paths, so
 * each entry, retry and exit method sets them together.
 */
using UnityEngine;
using System.Collections;

public class ScriptControl : MonoBehaviour {

	public ScriptAniHoopControl hoopAnimateInOut;
	public ScriptGUIControl gui;
	public ScriptHoop hoop;
	public Transform InstantGroup;
	public GameObject ball;
	public GameObject bulletTrail;
	public ScriptBoard boardControl;
	public Camera camGUI;
	public Transform powerGage;
	
	/// <summary>
	/// Screen position at the moment of the press; both the sideways offset and the vertical power
	/// are measured from it.
	/// </summary>
	Vector3 firstPosMouse;
	/// <summary>
	/// Master input gate: Update ignores all shooting input while false, but updateGamePlay still
	/// runs.
	/// </summary>
	bool gameStart = false;
	bool isBonusMode = false;
	/// <summary>
	/// Seconds between bonus-mode shots while the button is held.
	/// </summary>
	float fireRate = 0.1f;
	/// <summary>
	/// Ring index into the ball pool; it wraps to 0 after the last slot, so a fifteenth throw
	/// reuses the first ball.
	/// </summary>
	int ballIndex;
	GameObject[] basketball;
	float fireRateCounter;
	/// <summary>
	/// Two spawn points, alternated by whether bulletIndex is even or odd.
	/// </summary>
	public Transform[] initBulletFire;
	int bulletIndex;
	GameObject[] bullet;
	Transform iTransform;
	/// <summary>
	/// Rest position of this object, captured in Start before it is offset; the drag slerps, the
	/// idle return and the camera tweens all come back to it.
	/// </summary>
	Vector3 tmpPos;
	/// <summary>
	/// Set when a press lands on a GUI collider, so that drag and release do not also aim or throw.
	/// </summary>
	bool isHitGUI = false;

	public CheckRating rateSystem;

	/// <summary>
	/// True only between a press and its release, so a release without a tracked press never
	/// throws.
	/// </summary>
	bool onHitDown = false;

	/// <summary>
	/// Runs before Start, so the first-run GlobalVar setup happens before Start loads the save.
	/// </summary>
	void Awake()
	{
		Application.targetFrameRate = 60;

		LunarAdmob.ShowBanner();

		GlobalVar.initGameFirst();

	}
	
	/// <summary>
	/// Builds the object pools once and parks this object below and ahead of its rest position,
	/// ready for the upCamera tween on start.
	/// </summary>
	void Start () {
		
		GlobalVar.loadgame();
			
		//start game
		iTransform = transform;
		// Rest position must be saved before the offset; for example a rest of (0,1,-10) leaves
		// the object at (0,0,-8) until upCamera moves it back.
		tmpPos = iTransform.position;
		iTransform.position = tmpPos - Vector3.up + Vector3.forward*2;
		//stam bong
		basketball = new GameObject[15];
		for(int i = 0;i<basketball.Length;i++){
			// Pooled balls wait 100 units behind the camera, out of view, until a throw moves one
			// into place.
			basketball[i] = (GameObject)Instantiate(ball,iTransform.position+Vector3.back*100,Quaternion.identity);
			basketball[i].transform.parent = InstantGroup;
		}
		// The last pool slot doubles as the display ball shown in the collection screen and by
		// ballFall.
		basketball[basketball.Length-1].transform.position = (new Vector3(0,4.6f,-2.1f));
		//stam luoi
		bullet = new GameObject[1];
		for(int i = 0;i<bullet.Length;i++){
			bullet[i] = (GameObject)Instantiate(bulletTrail,iTransform.position+Vector3.back*100,Quaternion.identity);
			bullet[i].transform.parent = InstantGroup;
		}
		
		// Parks the Ready and Go texts off-screen so they are hidden until a mode starts.
		readyGoReset();

	}
	
	void Update () {
		
		//update gameplay each time frame
		
		
		if(gameStart == true){
			
			//if play bonus
			//shoot the sky
			if(isBonusMode == true){
				
				
				// The countdown runs every frame, even with no press, so the first shot after a
				// pause fires at once.
				fireRateCounter -= Time.deltaTime;
				
				//if mouse hit down
				if(Input.GetMouseButton(0) && fireRateCounter <= 0){
			
					RaycastHit hit;
			
					// Casts from a point 100 pixels above the pointer, scaled to screen height:
					// 100 px on a 960-high screen, 50 px on 480. Only a hit on the object named
					// SKY within 1000 units fires.
					if (Physics.Raycast (camera.ScreenPointToRay (Input.mousePosition+Vector3.up*100/(960f/Screen.height)), out hit,1000) && hit.collider.name == "SKY"){
				
						GameObject bulletPass = bullet[bulletIndex];
						if(bulletIndex%2 == 0){
							bulletPass.transform.position = initBulletFire[0].position;
						}
						else{
							bulletPass.transform.position = initBulletFire[1].position;
						}
						// Random scatter of up to 5 units around the hit point, so held fire
						// sprays rather than stacking on one line.
						Vector3 offset = Random.insideUnitSphere*5;
						bulletPass.transform.LookAt(hit.point+offset);
						bulletPass.rigidbody.velocity = bulletPass.transform.forward*50;
						bulletPass.SendMessage("fire");
						if(bulletIndex < bullet.Length-1){
							bulletIndex++;

						}
						else{
							bulletIndex = 0;
						}
					}
					// Reset even when the ray misses, so a miss still uses up a fire slot.
					fireRateCounter = fireRate;
					
				}
			}
			else{
				//play in arcade mode
				if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot)
				{
					// One-shot arcade accepts input only while balls remain; the end of the round
					// is handled in updateGamePlay.
					if(GlobalVar.ballLiveInArcadeOneShot > 0)
					{
						inputShoot();
					}
				}
				else
				{
					//if mouse hit down
					inputShoot();
				}
			}
			
			
		}
		
		updateGamePlay();
		
		
	}
	
	/// <summary>
	/// Splits a gesture into press, hold and release; the final else runs when no button is active
	/// and eases this object back to its rest position.
	/// </summary>
	void inputShoot(){
		
		
		if(Input.GetMouseButtonDown(0)){
			
			
			//only active when not touch in gui 
			if(Physics.Raycast(camGUI.ScreenPointToRay(Input.mousePosition))){
				isHitGUI = true;		
			}
			
			firstPosMouse = Input.mousePosition;
			onHitDown = true;

		}
		else if (Input.GetMouseButton (0)) {
			if(onHitDown == true && isHitGUI == false){
				//smothly move
				float powerX = (Screen.width/2 - firstPosMouse.x)/(Screen.width/320)*0.0005f;
				if(powerX < -0.75f){
					powerX = -0.75f;
				}
				else if(powerX > 0.75f){
					powerX = 0.75f;
				}
				
				//reset player position
				//x 
				iTransform.position = Vector3.Slerp(iTransform.position,new Vector3(-powerX,iTransform.position.y,tmpPos.z),Time.deltaTime*1f);
				
				//create power
				//y
				float powerY = Input.mousePosition.y - firstPosMouse.y;
				// Normalises the vertical drag so 75 px on a 480-high screen equals 1 unit; on a
				// 960-high screen a 300 px upward drag gives 300/150 = 2.
				powerY /= (Screen.height/480f)*75f;
				
				if(powerY < -3f){
					powerY = -3f;
				}
				else if(powerY >4){
					powerY = 4;
				}
				
				//reset player position
				iTransform.position = Vector3.Slerp(iTransform.position,new Vector3(iTransform.position.x,tmpPos.y-powerY/50,tmpPos.z),Time.deltaTime*1f);
				
				// The gauge's x scale shows the current power directly and turns negative for a
				// downward drag.
				powerGage.transform.localScale = new Vector3(powerY,powerGage.transform.localScale.y,0.1f);
				
			}
		} else if (Input.GetMouseButtonUp (0)) {
			//only active when not touch in gui 
			//when shoot
			if(onHitDown == true && isHitGUI == false){
				
				// Set when the aimed point lies outside x = ±1.6; such throws get a different
				// velocity formula below.
				bool isShootFallty = false;
				// Only hits on the collider named DestinationBallPoint within 15 units launch a
				// ball, one ball per such hit.
				RaycastHit[] hit = Physics.RaycastAll(camera.ScreenPointToRay(Input.mousePosition),15f);
				
				//create power
				foreach(RaycastHit each in hit){
					if(each.collider.name == "DestinationBallPoint"){
						
						if(each.point.x < -1.6f || each.point.x >1.6f){
							isShootFallty = true;
						}
						
						//y
						//5 : neu thay doi so trong scene thi chinh sua cai nay
						float powerY = Input.mousePosition.y - firstPosMouse.y;
						powerY /= (Screen.height/480f)*75f;
						
						if(powerY < -3f){
							powerY = -3f;
						}
						else if(powerY >4){
							powerY = 4;
						}
						
						//x
						float powerX = (Screen.width/2 - firstPosMouse.x)/(Screen.width/320)*0.004f;
						
						if(powerX < -0.85f){
							powerX = -0.85f;
						}
						else if(powerX > 0.85f){
							powerX = 0.85f;
						}
				
						GameObject ballPass = basketball[ballIndex];
						// Spawns at the rest height, 2.4 units ahead of the current depth.
						ballPass.transform.position = new Vector3(-powerX,tmpPos.y,iTransform.position.z+2.4f);
						// Reset runs before the skill message so the skill state is applied on top
						// of a fresh ball.
						ballPass.SendMessage("resetParamiter");
						
						
						if(isSkill3 == true)
						{
							ballPass.SendMessage("activeSkill3");
						}
						
						
						// Defaults that the table below replaces: every power in the clamped range
						// -3 to 4 falls into one of its branches.
						float dis = 10;
						float forceFallty = 0;
						
						// Power bands pick a distance factor and an extra lift. The negative bands
						// must test the lowest bound first, or -3 would match < -1. For example
						// powerY 2 gives dis 13.5 and lift 3.75.
						if(powerY >= 3.95f){
							dis = 8;
							forceFallty = 5.25f;
						}
						else if(powerY >= 3.35f){
							dis = 9;
							forceFallty = 4.75f;
						}
						else if(powerY >= 3f){
							dis = 10;
							forceFallty = 4.25f;
						}
						else if(powerY >= 2.5f){
							dis = 12;
							forceFallty = 4f;
						}
						else if(powerY >= 2f){
							dis = 13.5f;
							forceFallty = 3.75f;
						}
						else if(powerY >= 1.5f){
							dis = 13f;
							forceFallty = 3.5f;
						}
						else if(powerY >= 1f){
							dis = 12.5f;
							forceFallty = 2.25f;
						}
						else if(powerY >= -0.5f){
							dis = 11;
							forceFallty = 1f;
						}
						else if(powerY < -2.5f){
							dis = 20;
							forceFallty = -9.5f;
						}
						else if(powerY < -1){
							dis = 26;
							forceFallty = -9;
						}
						else if(powerY < -0.5f){
							dis = 24;
							forceFallty = -8.5f;
						}
						
						// Horizontal aim comes from the hit point minus the spawn; the vertical
						// part is fixed at 0.75 wherever the pointer is.
						Vector3 dircection = each.point - ballPass.transform.position;
						dircection.y = 0.75f;
						
	
						// Example: direction (0.5, 0.75, 8), dis 13.5, powerY 2, lift 3.75 gives
						// velocity (0.675, 1.0125 + 5.75, 10.8) on the normal path. On the wide
						// path x and y are first scaled by 1.5, the lift is divided by 1.1 and
						// 2.75 is added forward.
						if(isShootFallty == true){
							dircection.x *= 1.5f;
							dircection.y *= 1.5f;
							ballPass.rigidbody.velocity = dircection*0.1f*dis + Vector3.up * (powerY+forceFallty)/1.1f + Vector3.forward*2.75f;
						}
						else{
							ballPass.rigidbody.velocity = dircection*0.1f*dis + Vector3.up * (powerY+forceFallty);
						}
	
						
					
						if(ballIndex < basketball.Length-1){
							ballIndex++;
						}
						else{
							ballIndex = 0;	
						}
						
						//count ball shooted
						GlobalVar.ballShooted += 1;
						boardControl.shootBall();
						
						// The first throw starts the clocks: the time-based branches of
						// updateGamePlay count down only once this is true.
						isStartGame = true;

					}
					
				}	
			}
			
			// Cleared on every release, thrown or not, so the next gesture starts clean.
			onHitDown = false;
			isHitGUI = false;
		}
		else{
			// With no button held, eases back toward the rest position at a rate scaled by frame
			// time.
			iTransform.position = Vector3.Slerp(iTransform.position,tmpPos,Time.deltaTime);
		}
	}
	
	
	//touch in skill 1 button
	public void PressSkill1(){
		
		// Skill buttons only forward fixed arguments to the hoop; the effect and its duration are
		// handled there.
		hoop.SetLoopScale(1.5f,10);
		
	}
	
	//touch in skill 2 button
	public void PressSkill2(){
		
		hoop.SetAniSpeed(0.25f,10);
	}
	
	//touch in skill 3 button
	public void PressSkill3(){
		
		hoop.SetBallMag(10);
	}
	
	/// <summary>
	/// Read at throw time, so toggling it affects only balls thrown afterwards.
	/// </summary>
	bool isSkill3 = false;
	
	public void useSkill3()
	{
		isSkill3 = true;
	}
	
	public void unuseSkill3()
	{
		isSkill3 = false;
	}
	
	//selected from menu start
	//start game when touch start
	public void PressStart(){
		
		// Plays the upCamera tween that brings this object from its Start offset back to its rest
		// position.
		StartCoroutine(waitStart());
		
	}
	
	//move camera
	public void PressPlayGame(){
		leftCamera();
	}
	
	//move camera
	
	public void PressCollection(){
		// Turns to the collection view and puts the display ball back at its show spot.
		camInCollection();
		
		hoopAnimateInOut.StartAnimateFast();
		
		//show last first
		basketball[basketball.Length-1].transform.SendMessage("resetParamiter");
		basketball[basketball.Length-1].transform.position = (new Vector3(0,4.6f,-2.1f));

	}
	//back from collection to start menu
	public void PressBackCollection(){
		upCamera();
		hoopAnimateInOut.EndAnimateFast();

	}

	/// <summary>
	/// Resets the display ball, adds a downward push of 5 and places it at height 2.6 so it drops
	/// into view.
	/// </summary>
	public void ballFall(){
		
		//show last first
		basketball[basketball.Length-1].transform.SendMessage("resetParamiter");
		basketball[basketball.Length-1].rigidbody.velocity += Vector3.down*5;
		basketball[basketball.Length-1].transform.position = (new Vector3(0,2.6f,-2.1f));
	}

	/// <summary>
	/// Arcade, training and challenge buttons all open their sub-menu with the same right turn.
	/// </summary>
	public void PressArcade(){
		rightCamera();
	}
	
	public void PressTraining(){
		rightCamera();
	}
	
	public void PressChallenge(){
		rightCamera();
	}
	
	/// <summary>
	/// Centres the view again from the play-game menu.
	/// </summary>
	public void PressBackPlayGame()
	{
		centerCamera();
	}
	
	//enter arcade mode
	
	public void PressArcadeOneShot()
	{
		
		// Entry order: mode set, camera centred, board started, Ready/Go shown and hoop animated
		// in. Input opens after 2.5 s and hoop level 1 is set after 4 s. isStartGame is not reset
		// here because the one-shot branch of updateGamePlay never reads it.
		GlobalVar.gamemode = GlobalVar.GameMode.ArcadeOneShot;
		centerCamera();
		boardControl.startgameArcadeOneShot();
		
		readyGoActive();
		hoopAnimateInOut.StartAnimate();
		
		PlaytomicManager.ptm_PlayArcadeOneShot();
		
		StartCoroutine(waitPlay(2.5f));
		StartCoroutine(waitAnimateHoop(1));
		
		// Clears the transition and end flags so updateGamePlay watches this round from the start.
		isWaitNextStage = false;
		isEndGame = false;
		timeWaitForResult = 0;
		
		initPlayResetValue();
		
	}
	
	/// <summary>
	/// Stage count for time attack, capped at 24; each stage takes one more second off the time
	/// bonus.
	/// </summary>
	int tmpArcadeTimeAttackStage = 1;
		
	
	/// <summary>
	/// Same entry sequence as one-shot arcade, but isStartGame is cleared so the clock waits for
	/// the first throw.
	/// </summary>
	public void PressArcadeTimeAttack()
	{
		GlobalVar.gamemode = GlobalVar.GameMode.ArcadeTimeAttack;
		centerCamera();
		boardControl.startgameArcadeTimeAttack();
		
		readyGoActive();
		hoopAnimateInOut.StartAnimate();
		
		PlaytomicManager.ptm_PlayArcadeTimeAttack();
		
		StartCoroutine(waitPlay(2.5f));
		StartCoroutine(waitAnimateHoop(1));
		
		isStartGame = false;
		isWaitNextStage = false;
		isEndGame = false;
		timeWaitForResult = 0;
		
		initPlayResetValue();
		
	}
	
	public void PressBackArcade(){
		leftCamera();
	}
	
	//training mode
	
	public void PressTrainingStanding()
	{
		// Training sets no counters or flags: updateGamePlay has no training branch, so these
		// modes have no end condition and run until exit or retry.
		GlobalVar.gamemode = GlobalVar.GameMode.TrainingStanding;
		centerCamera();
		boardControl.startgameTraining();
		
		readyGoActive();
		hoopAnimateInOut.StartAnimate();
		
		PlaytomicManager.ptm_PlayTraining();
		
		StartCoroutine(waitPlay(2.5f));
		StartCoroutine(waitAnimateHoop(1));
		
	}
	
	public void PressTrainingBasicMoving()
	{
		GlobalVar.gamemode = GlobalVar.GameMode.TrainingBasicMoving;
		centerCamera();
		boardControl.startgameTraining();
		
		readyGoActive();
		hoopAnimateInOut.StartAnimate();
		
		PlaytomicManager.ptm_PlayTraining();
		
		StartCoroutine(waitPlay(2.5f));
		// The hoop level differs by training mode: 1 for standing, 2 for basic moving and 16 for
		// advance moving; the retry path uses the same numbers.
		StartCoroutine(waitAnimateHoop(2));
		
	}
	
	public void PressTrainingAdvanceMoving()
	{
		GlobalVar.gamemode = GlobalVar.GameMode.TrainingAdvanceMoving;
		centerCamera();
		boardControl.startgameTraining();
		
		readyGoActive();
		hoopAnimateInOut.StartAnimate();
		
		PlaytomicManager.ptm_PlayTraining();
		
		StartCoroutine(waitPlay(2.5f));
		StartCoroutine(waitAnimateHoop(16));
		
	}
	
	public void PressBackTraining(){
		leftCamera();
	}
	
	//challenge mode
	
	public void PressChallengePlay()
	{
		// Menu choices 1 to 8 map to the eight challenge modes; any other value leaves gamemode as
		// it was.
		if(GlobalVar.indexChoidInMenuChallenge == 1)
		{
			GlobalVar.gamemode = GlobalVar.GameMode.Challenge30sec;
			PlaytomicManager.ptm_PlayChallenge30s();
		}
		else if(GlobalVar.indexChoidInMenuChallenge == 2)
		{
			GlobalVar.gamemode = GlobalVar.GameMode.Challenge50Ball;
			PlaytomicManager.ptm_PlayChallenge50ball();
		}
		else if(GlobalVar.indexChoidInMenuChallenge == 3)
		{
			GlobalVar.gamemode = GlobalVar.GameMode.Challenge60sec;
			PlaytomicManager.ptm_PlayChallenge60s();
		}
		else if(GlobalVar.indexChoidInMenuChallenge == 4)
		{
			GlobalVar.gamemode = GlobalVar.GameMode.Challenge100Ball;
			PlaytomicManager.ptm_PlayChallenge100ball();
		}
		else if(GlobalVar.indexChoidInMenuChallenge == 5)
		{
			GlobalVar.gamemode = GlobalVar.GameMode.Challenge120sec;
			PlaytomicManager.ptm_PlayChallenge120s();
		}
		else if(GlobalVar.indexChoidInMenuChallenge == 6)
		{
			GlobalVar.gamemode = GlobalVar.GameMode.Challenge200Ball;
			PlaytomicManager.ptm_PlayChallenge200ball();
		}
		else if(GlobalVar.indexChoidInMenuChallenge == 7)
		{
			GlobalVar.gamemode = GlobalVar.GameMode.Challenge60secWall;
			PlaytomicManager.ptm_PlayChallenge60sWall();
		}
		else if(GlobalVar.indexChoidInMenuChallenge == 8)
		{
			GlobalVar.gamemode = GlobalVar.GameMode.Challenge100BallWall;
			PlaytomicManager.ptm_PlayChallenge100ballWall();
		}
		
		
		// After the mode is chosen, the entry sequence is the same as arcade, with hoop level 2
		// after 4 s.
		centerCamera();
		boardControl.startgameChallenge();
		
		readyGoActive();
		hoopAnimateInOut.StartAnimate();
		
		StartCoroutine(waitPlay(2.5f));
		StartCoroutine(waitAnimateHoop(2));
		
		isStartGame = false;
		isWaitNextStage = false;
		isEndGame = false;
		timeWaitForResult = 0;
		
		initPlayResetValue();
		
	}
	
	public void PressChallengeBack(){
		leftCamera();
	}
		
	
	//common
	public void initPlayResetValue()
	{
		GlobalVar.ballPoint = 0;
		GlobalVar.ballPointWall = 0;
		GlobalVar.ballShooted = 0;
		GlobalVar.moneyGot = 0;
		
		tmpArcadeTimeAttackStage = 0;
	}
	
	/// <summary>
	/// Time scale 0 freezes deltaTime and every WaitForSeconds coroutine; gameStart is cleared too
	/// so taps on the pause menu are not read as throws.
	/// </summary>
	public void PressPauseGame()
	{
		Time.timeScale = 0;
		gameStart = false;
		
		LunarAdmob.ShowBanner();
	}
	
	public void PressPauseResume()
	{
		Time.timeScale = 1;
		// Time must run again first, because waitPlay's wait would never finish at time scale 0.
		StartCoroutine(waitPlay(0.05f));
		
		LunarAdmob.HideBanner();
	}
	
	/// <summary>
	/// Restarts the current mode in place: resets the hoop, camera and skills, then starts the
	/// mode's retry coroutine, which reopens input about 2 s later.
	/// </summary>
	public void PressPauseRetry()
	{
		LunarAdmob.ShowFullScreenWithCount();
		LunarAdmob.HideBanner();
		
		//reset value
		timeWaitForResult = 0;
		isEndGame = true;	
			
		Time.timeScale = 1;
		gameStart = false;
		
		upCamera();
		
		hoop.resetSkill();
		hoop.changeAnimationLevelFast(1);
		
		// Training retries pass the same hoop level as their entry methods.
		if(GlobalVar.gamemode == GlobalVar.GameMode.TrainingStanding)
		{
			StartCoroutine(waitRetryTraining(1));
		}
		else if(GlobalVar.gamemode == GlobalVar.GameMode.TrainingBasicMoving)
		{
			StartCoroutine(waitRetryTraining(2));
		}
		else if(GlobalVar.gamemode == GlobalVar.GameMode.TrainingAdvanceMoving)
		{
			StartCoroutine(waitRetryTraining(16));
		}
		else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot)
		{
			StartCoroutine(waitRetryArcadeOneShot());
		}
		else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack)
		{
			StartCoroutine(waitRetryArcadeTimeAttack());
		}
		else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec
		||GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec
		|| GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec
		|| GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall
		|| GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball
		|| GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball
		|| GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball
		|| GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall)
		{
			StartCoroutine(waitRetryChallenge());
		}
		
		isStartGame = false;
		isWaitNextStage = false;
		isEndGame = false;
		timeWaitForResult = 0;
		
		initPlayResetValue();
		
		
	}
	
	/// <summary>
	/// Timeline: board closed, 1 s, board restarted and Ready/Go shown, 1 s, input reopened and
	/// hoop level restored.
	/// </summary>
	IEnumerator waitRetryTraining(int aniNumber)
	{
		boardControl.exitGame();
		yield return new WaitForSeconds(1f);
		
		boardControl.startgameTraining();
		readyGoActive();
		
		yield return new WaitForSeconds(1f);
		
		gameStart = true;
		
		hoop.changeAnimationLevel(aniNumber);
		
	}
	
	/// <summary>
	/// Same two-second timeline as training, with hoop level 1 set before the board closes.
	/// </summary>
	IEnumerator waitRetryArcadeOneShot()
	{
		hoop.changeAnimationLevel(1);
		
		boardControl.exitGame();
		yield return new WaitForSeconds(1f);
		
		boardControl.startgameArcadeOneShot();
		readyGoActive();
		
		yield return new WaitForSeconds(1f);
		
		gameStart = true;
		isWaitNextStage = false;
		isEndGame = false;
		timeWaitForResult = 0;
		
	}
	
	IEnumerator waitRetryArcadeTimeAttack()
	{
		hoop.changeAnimationLevel(1);
		
		boardControl.exitGame();
		yield return new WaitForSeconds(1f);
		
		boardControl.startgameArcadeTimeAttack();
		readyGoActive();
		
		yield return new WaitForSeconds(1f);
		
		// Opens input but leaves isStartGame false, so the time-attack clock waits for the next
		// throw.
		gameStart = true;
		
		isStartGame = false;
		isWaitNextStage = false;
		isEndGame = false;
		timeWaitForResult = 0;
		
	}
	
	IEnumerator waitRetryChallenge()
	{
		// Hoop level 1 during the restart, then 2 once play resumes, matching the challenge entry.
		hoop.changeAnimationLevel(1);
		
		boardControl.exitGame();
		yield return new WaitForSeconds(1f);
		
		boardControl.startgameChallenge();
		readyGoActive();
		
		yield return new WaitForSeconds(1f);
		
		gameStart = true;
		hoop.changeAnimationLevel(2);
		
		isStartGame = false;
		isEndGame = false;
		timeWaitForResult = 0;
		
	}
	
	
	
	/// <summary>
	/// Stops the stage and text coroutines by name; StopCoroutine(string) only affects coroutines
	/// started with a string, which is how these four are started. The texts are then hidden, time
	/// and camera restored, and the mode's sub-menu is shown after 2 s.
	/// </summary>
	public void PressPauseExit()
	{	
		LunarAdmob.ShowBanner();
		
		timeWaitForResult = 0;
		isEndGame = true;
		
		StopCoroutine("waitArcadeOneShotNextStage");
		StopCoroutine("waitArcadeTimeAttackNextStage");
		StopCoroutine("waitshowTextActive");
		StopCoroutine("waitshowTextActiveNext");
		
		
		showTextReset();
		
		upCamera();	
			
		Time.timeScale = 1;
		gameStart = false;
		
		hoop.changeAnimationLevelFast(1);
		hoopAnimateInOut.EndAnimate();
		
		boardControl.exitGame();
		
		if(GlobalVar.gamemode == GlobalVar.GameMode.TrainingStanding ||
			GlobalVar.gamemode == GlobalVar.GameMode.TrainingBasicMoving ||
			GlobalVar.gamemode == GlobalVar.GameMode.TrainingAdvanceMoving)
		{
			StartCoroutine(waitExitTraining(2));
		}
		else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot
			|| GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack)
		{
			StartCoroutine(waitExitArcade(2));
		}
		else if(GlobalVar.gamemode != GlobalVar.GameMode.Challenge50Ball ||
		GlobalVar.gamemode != GlobalVar.GameMode.Challenge100Ball ||
		GlobalVar.gamemode != GlobalVar.GameMode.Challenge200Ball ||
		GlobalVar.gamemode != GlobalVar.GameMode.Challenge100BallWall ||
		GlobalVar.gamemode != GlobalVar.GameMode.Challenge30sec ||
		GlobalVar.gamemode != GlobalVar.GameMode.Challenge60sec ||
		GlobalVar.gamemode != GlobalVar.GameMode.Challenge120sec ||
		GlobalVar.gamemode != GlobalVar.GameMode.Challenge60secWall)
		{
			StartCoroutine(waitExitChallenge(2));
		}

		// Shows the rating prompt on every exit from play.
		rateSystem.Show();
		Debug.Log("ShowCheckRate");

	}
	
	/// <summary>
	/// After the delay, returns to the sub-menu. Setting NotPlay makes updateGamePlay skip all mode
	/// logic.
	/// </summary>
	IEnumerator waitExitTraining(float t)
	{
		yield return new WaitForSeconds(t);
		
		rightCamera();
		gui.showTraining();
		
		GlobalVar.gamemode = GlobalVar.GameMode.NotPlay;
	}
	
	IEnumerator waitExitArcade(float t)
	{
		yield return new WaitForSeconds(t);
		
		rightCamera();
		gui.showArcade();
		
		GlobalVar.gamemode = GlobalVar.GameMode.NotPlay;
	}
	
	IEnumerator waitExitChallenge(float t)
	{
		yield return new WaitForSeconds(t);
		
		rightCamera();
		gui.showChallenge();
		
		GlobalVar.gamemode = GlobalVar.GameMode.NotPlay;
	}
	
	//update gameplay
	
	//one shot -> clear in one time
	public void arcadeOneShotNextStage()
	{
		if(gameStart == true)
		{
			
			if(GlobalVar.ballLiveInArcadeOneShot >= 2)
			{
				showTextActiveNext(2);	//perfect
			}
			else if(GlobalVar.ballLiveInArcadeOneShot >= 1)
			{
				showTextActiveNext(3);	//nice
			}
			else if(GlobalVar.ballLiveInArcadeOneShot >= 0)
			{
				showTextActiveNext(4);	//good
			}
			
			// Balls are zeroed, but isWaitNextStage stops updateGamePlay from treating that as a
			// game over.
			GlobalVar.ballLiveInArcadeOneShot = 0;
			
			// Started by name so PressPauseExit can stop it.
			StartCoroutine("waitArcadeOneShotNextStage");
			gameStart = false;
			isWaitNextStage = true;
		}
	}
	
	/// <summary>
	/// Timeline: hoop reset and stage counted, 0.5 s, 1 s, next hoop level, 0.25 s, balls refilled,
	/// then input reopened. The refill comes before gameStart so Update never sees zero balls.
	/// </summary>
	IEnumerator waitArcadeOneShotNextStage()
	{
		hoop.changeAnimationLevelFast(1);
		GlobalVar.playerInArcadeOneShot += 1;
		
		yield return new WaitForSeconds(0.5f);
		
		exploBall();
		
		yield return new WaitForSeconds(1f);
		
		// Hoop level is the stage plus one up to stage 23 (level 24). From stage 24 on,
		// Random.Range(5,24) picks an integer level from 5 to 23.
		if(GlobalVar.playerInArcadeOneShot < 24){
			hoop.changeAnimationLevel(GlobalVar.playerInArcadeOneShot + 1);
		}else{
			hoop.changeAnimationLevel(Random.Range(5,24));
		}
		
		yield return new WaitForSeconds(0.25f);
			
		GlobalVar.ballLiveInArcadeOneShot = GlobalVar.ballLiveInArcadeOneShotMAX;
		
		gameStart = true;
		isWaitNextStage = false;
		timeWaitForResult = 0;
		
	}
	
	//time attack -> clear in 30s
	//continue play after next stage -> back to start mode, but number player is increase
	//score is based on nest stage when complete
	public void arcadeTimeAttackNextStage()
	{
		if(tmpArcadeTimeAttackStage < 24)
		{
			tmpArcadeTimeAttackStage ++;
		}
		
		gameStart = false;
		isWaitNextStage = true;
		StartCoroutine("waitArcadeTimeAttackNextStage");
		
	}
	
	/// <summary>
	/// Counts the stage on playerInArcadeOneShot, which also picks the hoop level below, the same
	/// way as the one-shot stages.
	/// </summary>
	IEnumerator waitArcadeTimeAttackNextStage()
	{
		GlobalVar.playerInArcadeOneShot += 1;
		
		yield return new WaitForSeconds(1f);
		
		//check man effect based on GlobalVar.playerInArcadeTimeAttack
		if(GlobalVar.playerInArcadeTimeAttack >= 600 && GlobalVar.playerInArcadeTimeAttack <= 600+20)
		{
			//show text min, max
			LunarAdmob.ShowFullScreen();
			showTextActive(6);  //THAT'S FUCKING MY MAN
			hoop.changeAnimationLevel(1);
			
			//change hoop
			yield return new WaitForSeconds(6f);
		}
		else if(GlobalVar.playerInArcadeTimeAttack >= 500 && GlobalVar.playerInArcadeTimeAttack <= 500+5)
		{
			//show text min, max
			showTextActive(5);  //WOHOOO! NOT ENOUGH, HUH!? LETS SHOOT!
			hoop.changeAnimationLevel(1);
			
			LunarAdmob.ShowFullScreen();
			
			//change hoop
			yield return new WaitForSeconds(6f);
		}
		else if(GlobalVar.playerInArcadeTimeAttack >= 400 && GlobalVar.playerInArcadeTimeAttack <= 400+20)
		{
			//show text min, max
			showTextActive(4);  //FRICKIN' COOL BRO!
			hoop.changeAnimationLevel(1);
			
			//change hoop
			yield return new WaitForSeconds(6f);
		}
		else if(GlobalVar.playerInArcadeTimeAttack >= 300 && GlobalVar.playerInArcadeTimeAttack <= 300+5)
		{
			//show text min, max
			LunarAdmob.ShowFullScreen();
			showTextActive(3);  //WELCOME TO THE HOOD!
			hoop.changeAnimationLevel(1);
			
			//change hoop
			yield return new WaitForSeconds(6f);
		}
		else if(GlobalVar.playerInArcadeTimeAttack >= 200 && GlobalVar.playerInArcadeTimeAttack <= 200+20)
		{
			//show text min, max
			showTextActive(2);  //Let's pick up the pase
			hoop.changeAnimationLevel(1);
			
			//change hoop
			yield return new WaitForSeconds(6f);
		}
		else if(GlobalVar.playerInArcadeTimeAttack >= 100 && GlobalVar.playerInArcadeTimeAttack <= 100+5)
		{
			//show text min, max
			showTextActive(1);  //Yo Hot shot!
			hoop.changeAnimationLevel(1);
			
			//change hoop
			yield return new WaitForSeconds(6f);
		}
		
		if(GlobalVar.playerInArcadeOneShot < 24){
			hoop.changeAnimationLevel(GlobalVar.playerInArcadeOneShot + 1);
		}else{
			hoop.changeAnimationLevel(Random.Range(5,24));
		}
		
		// Raises the next threshold by a fixed step and adds the time bonus minus the stage count,
		// so at stage 3 the bonus is reduced by 3 seconds.
		GlobalVar.nextInArcadeTimeAttack += GlobalVar.nextStageInArcadeTimeAttackVALUE;
		GlobalVar.timeInArcadeTimeAttack += GlobalVar.timeInArcadeTimeAttackBONUS - tmpArcadeTimeAttackStage;

		gameStart = true;
		// The clock stays paused until the next throw sets isStartGame again.
		isStartGame = false;
		isWaitNextStage = false;
		timeWaitForResult = 0;
		
	}
	
	/// <summary>
	/// Set by the first throw of a round; the time-based modes count down only while it is true.
	/// </summary>
	public bool isStartGame = false;
	
	bool isWaitNextStage = false;
	bool isEndGame = false;
	/// <summary>
	/// Grace timer: the result screen appears 2 s after a round's end condition is first seen.
	/// </summary>
	float timeWaitForResult = 0;
	
	/// <summary>
	/// Called every frame. Each mode has its own end condition, then the shared 2 s grace, and
	/// isEndGame latches so resultReport runs only once per round. Training and NotPlay fall
	/// through with no effect.
	/// </summary>
	void updateGamePlay()
	{
		if(GlobalVar.gamemode != GlobalVar.GameMode.NotPlay){

			if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot)
			{
				if(isEndGame == false && isWaitNextStage == false)
				{
					// One-shot ends when balls reach zero. Input is already blocked in Update, so
					// gameStart is not cleared here.
					if(GlobalVar.ballLiveInArcadeOneShot <= 0)
					{
						if(timeWaitForResult < 2){
							timeWaitForResult += Time.deltaTime;
						}
						else{
							timeWaitForResult = 0;
							isEndGame = true;
							resultReport();
						}
					}
				}
			}
			else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack)
			{
				// The time-attack clock runs only after the first throw and not during a stage
				// transition.
				if(isEndGame == false && isStartGame == true && isWaitNextStage == false)
				{
					if(GlobalVar.timeInArcadeTimeAttack > 0)
					{
						GlobalVar.timeInArcadeTimeAttack -= Time.deltaTime;
					}
					else
					{
						gameStart = false;
						// Clamped at zero so the displayed time never goes negative while the
						// grace timer runs.
						GlobalVar.timeInArcadeTimeAttack = 0;
						if(timeWaitForResult < 2){
							timeWaitForResult += Time.deltaTime;
						}
						else{
							timeWaitForResult = 0;
							isEndGame = true;
							resultReport();
						}
					}
					
					
					//code for next stage
					if(GlobalVar.playerInArcadeTimeAttack >= GlobalVar.nextInArcadeTimeAttack){
						arcadeTimeAttackNextStage();	
					}
					
					
				}
			}
			
				
				//challenge mode
			else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball ||
					GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball ||
					GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball ||
					GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall)
			{
				// Ball-count challenges have no isStartGame check, since they end only when balls
				// run out.
				if(isEndGame == false)
				{
				
					
					if(GlobalVar.ballLiveInChallengeBall <= 0)
					{
						gameStart = false;
						if(timeWaitForResult < 2){
							timeWaitForResult += Time.deltaTime;
						}
						else{
							timeWaitForResult = 0;
							isEndGame = true;
							resultReport();
						}
					}			
				}
			}
			else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec
					|| GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec
					|| GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec
					|| GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall)
			{
				// Timed challenges, like time attack, start their clock on the first throw.
				if(isEndGame == false && isStartGame == true)
				{
					if(GlobalVar.timeInChallengeTime > 0)
					{
						GlobalVar.timeInChallengeTime -= Time.deltaTime;
					}
					else
					{
						gameStart = false;
						GlobalVar.timeInChallengeTime = 0;
						if(timeWaitForResult < 2){
							timeWaitForResult += Time.deltaTime;
						}
						else{
							timeWaitForResult = 0;
							isEndGame = true;
							resultReport();
						}
					}
				}
			}
			
		}
		
	}
	
	/// <summary>
	/// Shows Game Over, turns to the result view, hides the in-game buttons, updates the mode's
	/// high score and adds the round's money. Saving comes last so the new totals and highs are
	/// stored together.
	/// </summary>
	void resultReport()
	{
		GlobalVar.page = -1;
		
		showTextActiveNext(1);
		hoop.changeAnimationLevel(1);
		camInResult();
		
		gui.hideSkillButton();
		gui.hidePauseButton();
		
		if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot)
		{
			if(GlobalVar.playerInArcadeOneShot > GlobalVar.highestInArcadeOneShot){
				GlobalVar.highestInArcadeOneShot = GlobalVar.playerInArcadeOneShot;
			}

			PlaytomicManager.ptm_PlayArcadeOneShotEndLevel(GlobalVar.playerInArcadeOneShot);
		}
		else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack)
		{
			if(GlobalVar.playerInArcadeTimeAttack > GlobalVar.highestInArcadeTimeAttack){
				GlobalVar.highestInArcadeTimeAttack = GlobalVar.playerInArcadeTimeAttack;
			}

			PlaytomicManager.ptm_PlayArcadeTimeAttackEndScore(GlobalVar.playerInArcadeTimeAttack);
		}
		else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball ||
		GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball ||
		GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball ||
		GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall ||
		GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec ||
		GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec ||
		GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec ||
		GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall)
		{
			if(GlobalVar.playerChallenge > GlobalVar.highChallenge){
				GlobalVar.highChallenge = GlobalVar.playerChallenge;
			}
		}
		
		//resultReport
		if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot)
		{
			// One-shot pays 5 per stage plus points plus twice the wall points: stage 6, 10 points
			// and 3 wall points pay 30 + 10 + 6 = 46.
			GlobalVar.moneyGot += GlobalVar.playerInArcadeOneShot *5;
			GlobalVar.moneyGot += GlobalVar.ballPoint;
			GlobalVar.moneyGot += GlobalVar.ballPointWall*2;
		}
		else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack)
		{
			GlobalVar.moneyGot += GlobalVar.playerInArcadeTimeAttack;
			GlobalVar.moneyGot += GlobalVar.ballPointWall;
		}
		else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec ||
			GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec ||
			GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec)
		{
			// Challenge payout per score is 1 for timed modes, 2 for ball-count modes and the 60 s
			// wall mode, and 5 for the 100-ball wall mode.
			GlobalVar.moneyGot += GlobalVar.playerChallenge;
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball||
			GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball||
			GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball)
		{
			GlobalVar.moneyGot += GlobalVar.playerChallenge*2;;
			
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall)
		{
			GlobalVar.moneyGot += GlobalVar.playerChallenge*2;;
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall)
		{
			GlobalVar.moneyGot += GlobalVar.playerChallenge*5;;
		}
		
		// Round money is added to the running total only here, once per round.
		GlobalVar.moneyAll += GlobalVar.moneyGot;
		
		gui.showResultTab();
		
		GlobalVar.savegame();
	}
	
	/// <summary>
	/// Opens input after the delay; the 2.5 s used by the mode entries falls while the Go text is
	/// on screen.
	/// </summary>
	IEnumerator waitPlay(float t)
	{
		yield return new WaitForSeconds(t);
		gameStart = true;
	}
	
	/// <summary>
	/// Sets the hoop's level 4 s after entry, once Ready/Go is over.
	/// </summary>
	IEnumerator waitAnimateHoop(int hoopAniNumber)
	{
		yield return new WaitForSeconds(4f);
		
		hoop.changeAnimationLevel(hoopAniNumber);
		
	}
	
	IEnumerator waitStart(){
		
		upCamera();
		
		yield return  new WaitForSeconds(0.25f);
	}

	
	void exploBall(){
		
	}
	
	//animate main camera
	//up to down and back
	void upCamera(){
		// A pitch of -8 is the standard play tilt, also restored by bonusDownCamera and
		// camOutResult.
		iTween.RotateTo(gameObject,iTween.Hash("x",-8,"y",0,"z",0,"easetype",iTween.EaseType.easeInOutBack,"time",0.5f));
		iTween.MoveTo(gameObject, iTween.Hash("position",tmpPos,"easetype",iTween.EaseType.easeOutBack,"time",0.25f));

	}
	
	//left - right - center
	void leftCamera(){
		// Left and right menu views mirror each other: ±35 degrees of yaw with a 0.5 sideways
		// shift.
		iTween.RotateTo(gameObject,iTween.Hash("y",-35,"easetype",iTween.EaseType.easeInOutBack,"time",0.5f));
		iTween.MoveTo(gameObject, iTween.Hash("x",0.5f,"easetype",iTween.EaseType.easeInOutCirc,"time",1));
	}
	
	void rightCamera(){
		iTween.RotateTo(gameObject,iTween.Hash("y",35,"easetype",iTween.EaseType.easeInOutBack,"time",0.5f));
		iTween.MoveTo(gameObject, iTween.Hash("x",-0.5f,"easetype",iTween.EaseType.easeInOutCirc,"time",1));
	}
	
	void centerCamera(){
		iTween.RotateTo(gameObject,iTween.Hash("y",0,"easetype",iTween.EaseType.easeInOutBack,"time",0.5f));
		iTween.MoveTo(gameObject, iTween.Hash("x",0,"easetype",iTween.EaseType.easeInOutBack,"time",0.5f));
	}
	
	
	/// <summary>
	/// Shakes of 0.1 units for 1 s, or 0.025 units for 0.5 s.
	/// </summary>
	void shakeMainCam(){
		iTween.ShakePosition(gameObject,Vector3.one*0.1f,1);
	}
	void shakeMainCamMin(){
		iTween.ShakePosition(gameObject,Vector3.one*0.025f,0.5f);
	}
	
	//effect animation bonus
	void bonusUpCamera(){
		// Tilts up to a pitch of -48 for bonus mode and sets isBonusMode, which switches Update to
		// sky shooting. The object named StarShipMother is looked up by name on every call.
		boardControl.moveUp();
		iTween.RotateTo(gameObject,iTween.Hash("x",-48,"easetype",iTween.EaseType.easeInOutBack,"time",1));
		isBonusMode = true;
		
		//stam UFO
		GameObject.Find("StarShipMother").SendMessage("run");
		
	}
	/// <summary>
	/// Undoes bonusUpCamera: board down, standard tilt, normal throwing.
	/// </summary>
	void bonusDownCamera(){
		boardControl.moveDown();
		iTween.RotateTo(gameObject,iTween.Hash("x",-8,"easetype",iTween.EaseType.easeInOutBack,"time",1));
		isBonusMode = false;
	}
	
	
	void camInCollection(){
		iTween.RotateTo(gameObject,iTween.Hash("x",5,"y",-8,"easetype",iTween.EaseType.easeInOutBack,"time",1));
	}
	
	void camInResult(){
		iTween.RotateTo(gameObject,iTween.Hash("x",9,"y",11,"easetype",iTween.EaseType.easeInOutBack,"time",1));
	}
	void camOutResult(){
		iTween.RotateTo(gameObject,iTween.Hash("x",-8,"y",0,"easetype",iTween.EaseType.easeInOutBack,"time",1));
	}
	
	//for mini camera effect
	public void camBack(){
		// Small recoil: 0.1 units back, then eased to the rest depth in 0.15 s.
		iTransform.position += Vector3.back*0.1f;
		iTween.MoveTo(gameObject,iTween.Hash("z",tmpPos.z,"easetype",iTween.EaseType.easeOutBack,"time",0.15f));
	}
	
	//for boom
	
	public void camBackExp(){
		// Larger recoil: 0.5 units back, eased to the rest depth in 0.3 s.
		iTransform.position += Vector3.back*0.5f;
		iTween.MoveTo(gameObject,iTween.Hash("z",tmpPos.z,"easetype",iTween.EaseType.easeInOutBack,"time",0.3f));
	}
	
	/// <summary>
	/// Ready and Go texts rest off-screen at local x = -10, slide in to 0 and leave to 10.
	/// </summary>
	public Transform tReady;
	public Transform tGO;
	
	void readyGoReset(){
		tReady.localPosition = new Vector3(-10,tReady.localPosition.y,tReady.localPosition.z);
		tGO.localPosition = new Vector3(-10,tGO.localPosition.y,tGO.localPosition.z);
	}
	
	void readyGoActive(){
		StartCoroutine(waitReadyGoActive());
	}
	/// <summary>
	/// Timeline: Ready shown for 2 s, then Go for 1 s, then both parked again at 3.5 s.
	/// </summary>
	IEnumerator waitReadyGoActive(){
		readyGoReset();
		iTween.MoveTo(tReady.gameObject,iTween.Hash("islocal",true,"x",0f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(tReady.gameObject,iTween.Hash("islocal",true,"x",10f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		iTween.MoveTo(tGO.gameObject,iTween.Hash("islocal",true,"x",0f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(tGO.gameObject,iTween.Hash("islocal",true,"x",10f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		
		yield return new WaitForSeconds(0.5f);
		readyGoReset();
	}
	
	
	//show text
	public tk2dTextMesh tShow1;
	public tk2dTextMesh tShow2;
	public tk2dTextMesh tShow3;
	
	public tk2dTextMesh tShowShot;
	
	/// <summary>
	/// Hides all three message texts to the left and clears them, so a stopped animation leaves
	/// nothing on screen.
	/// </summary>
	void showTextReset(){
		
		tShow1.transform.localPosition = new Vector3(-10,tShow1.transform.localPosition.y,tShow1.transform.localPosition.z);
		tShow2.transform.localPosition = new Vector3(-10,tShow2.transform.localPosition.y,tShow2.transform.localPosition.z);
		tShow3.transform.localPosition = new Vector3(-10,tShow3.transform.localPosition.y,tShow3.transform.localPosition.z);
		
		tShow1.text = string.Empty;
		tShow2.text = string.Empty;
		tShow3.text = string.Empty;
		
		
		tShow1.Commit();
		tShow2.Commit();
		tShow3.Commit();
	}
	
	
	/// <summary>
	/// Uses only the first text line; an unknown code leaves all three blank. Started by name so
	/// PressPauseExit can stop it.
	/// </summary>
	void showTextActiveNext(int i){
		showTextReset();
		
		if(i == 1){
			tShow1.text = "Game Over";
			tShow2.text = string.Empty;
			tShow3.text = string.Empty;
		}
		else if(i == 2){
			tShow1.text = "Perfect";
			tShow2.text = string.Empty;
			tShow3.text = string.Empty;
		}
		else if(i == 3){
			tShow1.text = "Nice";
			tShow2.text = string.Empty;
			tShow3.text = string.Empty;
		}
		else if(i == 4){
			tShow1.text = "Good";
			tShow2.text = string.Empty;
			tShow3.text = string.Empty;
		}
		
		tShow1.Commit();
		tShow2.Commit();
		tShow3.Commit();
		
		StartCoroutine("waitshowTextActiveNext");
	}
	
	
	/// <summary>
	/// Three-line milestone texts shown one after another. Started by name so PressPauseExit can
	/// stop it.
	/// </summary>
	void showTextActive(int i){
		showTextReset();

		if(i == 1){
			tShow1.text = "Yo, Hot Shot!";
			tShow2.text = "Nice Shot!";
			tShow3.text = "Show us some more!";
		}
		else if(i == 2){
			tShow1.text = "Wicked Fun!";
			tShow2.text = "Let's pick up the pace!";
			tShow3.text = "Let's shoot some more!";
		}
		else if(i == 3){
			tShow1.text = "Welcome to the hood!";
			tShow2.text = "You are awesome";
			tShow3.text = "KEEP IT UP!";
		}
		else if(i == 4){
			tShow1.text = "FRICKIN' COOL BRO!";
			tShow2.text = "YOU ARE ON FIRE!";
			tShow3.text = "BREAKTHROUGH THE LIMIT!";
		}
		else if(i == 5){
			tShow1.text = "WOHOOO!";
			tShow2.text = "NOT ENOUGH, HUH!?";
			tShow3.text = "LETS SHOOT!";
		}
		else if(i == 6){
			tShow1.text = "THAT'S FUCKING MY MAN!";
			tShow2.text = "YEAHHH!";
			tShow3.text = "BRING DOWN DA HOUSE!";
		}
		
		tShow1.Commit();
		tShow2.Commit();
		tShow3.Commit();
		
		StartCoroutine("waitshowTextActive");
	}
	
	/// <summary>
	/// Each line slides in, stays 2 s and leaves as the next enters; the full cycle takes 6.5 s,
	/// just over the 6 s pause in the time-attack stage change.
	/// </summary>
	IEnumerator waitshowTextActive(){
		iTween.MoveTo(tShow1.gameObject,iTween.Hash("islocal",true,"x",0f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(tShow1.gameObject,iTween.Hash("islocal",true,"x",10f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		iTween.MoveTo(tShow2.gameObject,iTween.Hash("islocal",true,"x",0f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(tShow2.gameObject,iTween.Hash("islocal",true,"x",10f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		iTween.MoveTo(tShow3.gameObject,iTween.Hash("islocal",true,"x",0f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(tShow3.gameObject,iTween.Hash("islocal",true,"x",10f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		
		yield return new WaitForSeconds(0.5f);
		showTextReset();
	}
	
	/// <summary>
	/// Single-line version: 1.5 s on screen, then a reset 0.5 s after the exit slide.
	/// </summary>
	IEnumerator waitshowTextActiveNext(){
		iTween.MoveTo(tShow1.gameObject,iTween.Hash("islocal",true,"x",0f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		
		yield return new WaitForSeconds(1.5f);
		iTween.MoveTo(tShow1.gameObject,iTween.Hash("islocal",true,"x",10f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		
		yield return new WaitForSeconds(0.5f);
		showTextReset();
	}
	
	/// <summary>
	/// Stops any running shot text first, so a quick second score restarts the slide from the left.
	/// </summary>
	public void showTextShot(int iScore){
		
		StopCoroutine("waitshowTextShot");
		tShowShot.transform.localPosition = new Vector3(-10,tShowShot.transform.localPosition.y,tShowShot.transform.localPosition.z);
		
			// Integer Random.Range excludes its upper bound, so the result is 0 to 7 and one of
			// the eight texts is always chosen.
			int sayrandom = Random.Range(0,8);
			if(sayrandom == 0)
			{
				tShowShot.text = "Perfect!";
			}
			else if(sayrandom == 1)
			{
				tShowShot.text = "Swish!";
			}
			else if(sayrandom == 2)
			{
				tShowShot.text = "Wet!";
			}
			else if(sayrandom == 3)
			{
				tShowShot.text = "Nice Shot!";
			}
			else if(sayrandom == 4)
			{
				tShowShot.text = "Good!";
			}
			else if(sayrandom == 5)
			{
				tShowShot.text = "Cool!";
			}
			else if(sayrandom == 6)
			{
				tShowShot.text = "Downtown!";
			}
			else if(sayrandom == 7)
			{
				tShowShot.text = "Bucket!";
			}
			
		tShowShot.Commit();
		
		StartCoroutine("waitshowTextShot");
	}
	
	//open show every give shoot
	IEnumerator waitshowTextShot(){
		
		iTween.MoveTo(tShowShot.gameObject,iTween.Hash("islocal",true,"x",0f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
	

		yield return new WaitForSeconds(1.5f);
		iTween.MoveTo(tShowShot.gameObject,iTween.Hash("islocal",true,"x",10f,"easetype",iTween.EaseType.easeInOutCubic,"time",0.25f,"delay",0));
		
		yield return new WaitForSeconds(0.5f);
		tShowShot.transform.localPosition = new Vector3(-10,tShowShot.transform.localPosition.y,tShowShot.transform.localPosition.z);

	}
	
	
	
}
