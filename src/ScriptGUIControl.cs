/*
 * Runs a tap-driven menu and in-game overlay in which every screen element is a Transform parked
 * about ten units off-screen and slid in or out with iTween. Update and OnGUI turn each tap into a
 * branch chosen by collider name; the branch moves panels, sets GlobalVar.page, calls mainControl
 * and plays a sound through smg. GlobalVar.page records the current screen, so the Back key
 * handler in OnGUI can step one screen back. cooldownCanPress is shared by every handler and
 * blocks input while tweens play. Skill timers, boost level, collection purchases and the result
 * panel keep their own state in the fields below and in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class ScriptGUIControl : MonoBehaviour {
	public ScriptControl mainControl;
	public Camera camGui;
	public ScriptChangeStyle style;
	
	public Transform logo;

	public Transform bPressStart;	
	
	public Transform bPlayGame;
	public Transform bCollection;
	
	public Transform logoPlayGame;
	public Transform bArcade;
	public Transform bTraining;
	public Transform bChallenge;
	public Transform bBackPlayGame;	
	
	public Transform logoArcade;
	public Transform bArcadeOneShot;
	public Transform bArcadeTimeAttack;
	public Transform bBackArcade;
		
	public Transform logoTraining;
	public Transform bTrainingStanding;
	public Transform bTrainingBasicMoving;
	public Transform bTrainingAdvanceMoving;
	public Transform bBackTraining;
	
	public Transform bPause;
	public Transform pauseAll;
	public Transform bPauseResume;
	public Transform bPauseRetry;
	public Transform bPauseExit;	
	
	public Transform resultWindowAll;
	
	public tk2dTextMesh tsResultGameMode;	
	public tk2dTextMesh tsResultAccuracy;
	public tk2dTextMesh tsResultBallShooted;
	public tk2dTextMesh tsResultBallPoint;
	public tk2dTextMesh tsResultBallPointWall;
	public tk2dTextMesh tsResultHightScore;
	public tk2dTextMesh tsResultYouScore;
	public tk2dTextMesh tsResultMoney;
	public tk2dTextMesh tvResultGameMode;
	public tk2dTextMesh tvResultGameModeType;
	public tk2dTextMesh tvResultBallShooted;
	public tk2dTextMesh tvResultBallPoint;
	public tk2dTextMesh tvResultBallPointWall;
	public tk2dTextMesh tvResultHightScore;
	public tk2dTextMesh tvResultYouScore;
	public tk2dTextMesh tvResultMoneyGot;
	public tk2dTextMesh tvResultMoneyAll;
	
	public Transform bResultRetry;	
	public Transform bResultExit;	
	
	/// <summary>
	/// Name of the collider hit when the mouse went down. The release handler compares against it,
	/// so a tap only counts when press and release land on the same-named collider. It is cleared
	/// after every release.
	/// </summary>
	string tmpPress = "";
	
	/// <summary>
	/// Cooldown lengths in seconds for skills 1, 2 and 3, in that order. resetSkill and the end of
	/// each active period load them, and the fill bars in Update divide by them, so every entry
	/// must be non-zero.
	/// </summary>
	int[] cdTime = new int[]{15,30,60};
	/// <summary>
	/// Parent of the three skill buttons. Moving its y between 10 (hidden) and 5 (shown) shows or
	/// hides all three at once.
	/// </summary>
	public Transform bSkillRoot;	
	public Transform bSkill1;
	public tk2dSprite iconSkill1;
	public tk2dSprite lineSkill1;
	public Transform bSkill2;
	public tk2dSprite iconSkill2;
	public tk2dSprite lineSkill2;
	public Transform bSkill3;
	public tk2dSprite iconSkill3;	
	public tk2dSprite lineSkill3;
	public ParticleEmitter skill1ButtonEffect;
	public ParticleEmitter skill2ButtonEffect;
	public ParticleEmitter skill3ButtonEffect;
	
	
	public Transform logoChallenge;
	public Transform bChallengePlay;	
	public Transform bChallengeBack;
	public Transform bChallengePrevious;	
	public Transform bChallengeNext;	
	
	public tk2dTextMesh tChallengeChoid;
	public tk2dTextMesh tChallengeUnlockMessage;
	public tk2dTextMesh tChallengePlay;
	
	public Transform logoCollection;
	public Transform headSelection;
	public Transform tabCollectionUpgradeDetail;
	public Transform bCollectionBack;
	public Transform bCollectionWall;
	public Transform bCollectionHoop;
	public Transform bCollectionBall;
	public Transform bCollectionUpgrade;
	public Transform bCollectionPrevious;	
	public Transform bCollectionNext;	
	public tk2dTextMesh bCollectionBuyG;
	public tk2dTextMesh bCollectionBuyCash;
	public tk2dTextMesh tCollectionGold;
	public tk2dTextMesh tCollectionTabUpgradeDetail;
	public tk2dTextMesh tCollectionSelectionName;
	/// <summary>
	/// Which collection tab is open: 0 none, 1 wall, 2 hoop, 3 ball, 4 upgrade. Tab presses ignore
	/// the tab that is already open, and changeSelect and letBuyIt choose what to change from this
	/// value.
	/// </summary>
	private int collectionActive = 0;
	/// <summary>
	/// World x of the left and right screen edges as seen by camGui, set in Start. Buttons are
	/// placed relative to these values so they hug the edges on any screen width.
	/// </summary>
	private float PosX_LEFT = 0;
	private float PosX_RIGHT = 0;
	
	/// <summary>
	/// Index 0 to 4 of the upgrade shown on the upgrade tab. changeSelect wraps it around at both
	/// ends, and it indexes GlobalVar.upgradeName, upgradeDetail and upgradePriceG.
	/// </summary>
	private int upgradeActiveNum;
	
	/// <summary>
	/// True while the buy buttons show the "No." / "Yes." confirmation. The right button only buys
	/// while this is set, and popupAskSure only sets it when the player can pay tmpPriceG.
	/// </summary>
	private bool askSure;
	/// <summary>
	/// Price in G last passed to showCollectionBuy. popupAskSure checks it against the player's
	/// money and buyMoney subtracts it.
	/// </summary>
	private int tmpPriceG;
	
	public Transform cashAll;
	
	public Transform quitAll;
	
	public Transform bMoreGame;
	
	public ScriptSoundManager smg;
	
	public Transform bgBoost;
	public Transform boostAll;
	public Renderer[] renBoostMenu;
	public tk2dTextMesh[] textBoostMenuPrice;
	
	/// <summary>
	/// Boost level bought for the current round, 0 to 3. The buy buttons only accept a level above
	/// it, and setViewBoostMenu hides the levels at or below it.
	/// </summary>
	private int currentBoostMode = 0;
	
	public ScriptHoop hoopScript;
	
	/// <summary>
	/// Seconds left during which taps are ignored. Update skips click handling while it is above
	/// zero, and the Back key handler requires it to be at most zero. Each transition sets it to
	/// roughly the length of its animation.
	/// </summary>
	private float cooldownCanPress = 0;
	
	void Start(){
		// Projects pixel columns 0 and Screen.width through the GUI camera at its near plane. Only
		// the x of each result is kept, giving the world-space screen edges.
		PosX_LEFT = camGui.ScreenToWorldPoint(new Vector3(0,0,camGui.nearClipPlane)).x;
		PosX_RIGHT = camGui.ScreenToWorldPoint(new Vector3(Screen.width,0,camGui.nearClipPlane)).x;
		
		// The skill root starts at y 10, above the view, and at the left screen edge.
		// showSkillButton later brings it down to y 5.
		bSkillRoot.transform.position = new Vector3(PosX_LEFT, 10, bSkillRoot.position.z);
		
		logo.localPosition = new Vector3(logo.localPosition.x, 10, logo.localPosition.z);
		// The logo starts at y 10 and drops to 0.5 with an overshooting ease. The Press Start
		// button follows with a spring 0.25 s later.
		iTween.MoveTo(logo.gameObject,iTween.Hash("islocal", true,"y",0.5f, "easetype","easeInOutBack","time",0.5f, "delay", 0));
		
		iTween.MoveTo(bPressStart.gameObject,iTween.Hash("islocal", true,"y",-4, "easetype","spring","time",0.5f,"delay",0.25f));		
		
		// Every menu item starts off-screen: logos at y 10, buttons at y -10. The show methods
		// tween them to their visible positions and the hide methods send them back to the same
		// values.
		bPlayGame.localPosition = new Vector3(0,-10,10);
		bCollection.localPosition = new Vector3(0,-10,10);
		
		logoPlayGame.localPosition = new Vector3(0,10,10);
		bArcade.localPosition = new Vector3(0,-10,10);
		bTraining.localPosition = new Vector3(0,-10,10);
		bChallenge.localPosition = new Vector3(0,-10,10);
		bBackPlayGame.localPosition = new Vector3(0,-10,10);
		
		logoArcade.localPosition = new Vector3(0,10,10);
		bArcadeOneShot.localPosition = new Vector3(0,-10,10);
		bArcadeTimeAttack.localPosition = new Vector3(0,-10,10);
		bBackArcade.localPosition = new Vector3(0,-10,10);
		
		logoTraining.localPosition = new Vector3(0,10,10);
		bTrainingStanding.localPosition = new Vector3(0,-10,10);
		bTrainingBasicMoving.localPosition = new Vector3(0,-10,10);
		bTrainingAdvanceMoving.localPosition = new Vector3(0,-10,10);
		bBackTraining.localPosition = new Vector3(0,-10,10);
		
		
		logoChallenge.localPosition = new Vector3(0,10,10);
		// The challenge page also parks items sideways. Its arrows and labels start at x ±10 so
		// that showChallenge can slide them in from the sides.
		setPosAxis(bChallengePlay.transform,'y',-10,true);
		setPosAxis(bChallengeBack.transform,'y',-10,true);
		setPosAxis(bChallengePrevious.transform,'x',-10,true);
		setPosAxis(bChallengeNext.transform,'x',10,true);
		setPosAxis(tChallengeChoid.transform,'x',10,true);
		setPosAxis(tChallengeUnlockMessage.transform,'x',-10,true);
		
		// initResult and initCollection park the result panel and the collection screen
		// off-screen. They need PosX_LEFT and PosX_RIGHT, which is why they run after those are
		// computed.
		initResult();
		initCollection();
		
		// The pause button sits 0.35 units inside the right edge but 10 units up, out of view.
		// showPauseButton later lowers it to y 4.7.
		bPause.position = new Vector3(PosX_RIGHT - 0.35f, 10, bPause.position.z);
		// The pause panel is parked at y 30 and is shown by moving it to y 0. Every resume, retry
		// and exit path sets it back to 30.
		pauseAll.localPosition = new Vector3(0,30,9);
		// No boost panel is reachable on the title screen. Starting an arcade or challenge round
		// calls enableBoostMenu to bring its tab back.
		disableBoostMenu();
	}	
	
	/// <summary>
	/// Waits 0.7 s and does nothing else. Nothing shown in this class starts it.
	/// </summary>
	IEnumerator waitads() { 
		yield return new WaitForSeconds(0.7f);
	}
	
	void Update() {
		// Counts the input lock down in real frame time. Once it reaches zero it is clamped there
		// and the next frame handles taps again. While the lock is running, a press is not even
		// recorded.
		if(cooldownCanPress > 0){
			cooldownCanPress -= Time.deltaTime;
			if(cooldownCanPress <= 0){
				cooldownCanPress = 0;
			}
		}else{
			if(Input.GetMouseButtonDown(0)) {
				RaycastHit hit;
				Ray ray = camGui.ScreenPointToRay(Input.mousePosition);				
				// The ray from the tap point is limited to 10 units, so only colliders within that
				// distance of the GUI camera can be pressed.
				if( Physics.Raycast(ray,out hit, 10) ) {
					tmpPress = hit.collider.name;
				}
			}
			if(Input.GetMouseButtonUp(0)) {
				var hasPressed = false;				
				RaycastHit hit;
				Ray ray = camGui.ScreenPointToRay(Input.mousePosition);				
				if( Physics.Raycast(ray,out hit, 10) ) {
					// A release counts only if it is over a collider with the same name as the one
					// pressed. Releasing over empty space or over a different button does nothing,
					// and tmpPress is still cleared below.
					hasPressed = (hit.collider.name == tmpPress);					
				}
				
				if(hasPressed) {
					// Branches match by GameObject name. Two buttons with the same name would both
					// trigger the first matching branch, so collider names must be unique. The
					// Press Start tween calls back guiModePlus on this object once it finishes.
					if(tmpPress == bPressStart.name){ //main page F
						iTween.MoveTo(bPressStart.gameObject,iTween.Hash("islocal", true,"x",10, "easetype","easeInBack","time",0.25f, "delay", 0,"oncomplete","guiModePlus","oncompletetarget",gameObject));						
						mainControl.PressStart();
						showMainMenu();
						smg.playSoundPressStart();
					}else if(tmpPress == bPlayGame.name){ //main pF
						GlobalVar.page = 2;
						mainControl.PressPlayGame();
						hideMainMenu();
						showPlayGame();
						smg.playSoundFadeMenu();
					}else if(tmpPress == bCollection.name){ //main p1
						GlobalVar.page = 1;
						collectionActive = 0;
						mainControl.PressCollection();
						hideMainMenu();
						showCollection();
						smg.playSoundCollection();
					}else if(tmpPress == bArcade.name){ // p2A
						GlobalVar.page = 3;
						mainControl.PressArcade();
						hidePlayGame();
						showArcade();
						smg.playSoundFadeMenu();
					}else if(tmpPress == bTraining.name){ //p2T
						GlobalVar.page = 4;
						mainControl.PressTraining();
						hidePlayGame();
						showTraining();
						smg.playSoundFadeMenu();
					}else if(tmpPress == bChallenge.name){ //p2C
						GlobalVar.page = 5;
						mainControl.PressChallenge();
						hidePlayGame();
						showChallenge();		
						showFontChallenge();
						smg.playSoundFadeMenu();
					}else if(tmpPress == bBackPlayGame.name){ //p2F
						GlobalVar.page = 0;
						mainControl.PressBackPlayGame();
						hidePlayGame();
						showMainMenu();
						smg.playSoundFadeMenu();
					}else if(tmpPress == bArcadeOneShot.name){ // in arcade
						GlobalVar.page = 6;
						mainControl.PressArcadeOneShot();
						hideArcade();
						showPauseButton();
						// Resets the skills 2 s after the round starts. This puts each skill at
						// its full cdTime cooldown, so skill 1 first becomes usable 15 s later,
						// counting only while mainControl.isStartGame is true.
						StartCoroutine(waitResetSkill());
						smg.playSoundPlayGame();
						cooldownCanPress = 5;
						enableBoostMenu();	
						
						LunarAdmob.HideBanner();		
					}else if(tmpPress == bArcadeTimeAttack.name){ // in arcade
						GlobalVar.page = 6;
						mainControl.PressArcadeTimeAttack();
						hideArcade();
						showPauseButton();
						showSkillButton();
						StartCoroutine(waitResetSkill());
						smg.playSoundPlayGame();
						cooldownCanPress = 5;
						enableBoostMenu();
						
						LunarAdmob.HideBanner();
					}else if(tmpPress == bBackArcade.name){ //back arcade
						GlobalVar.page = 2;
						mainControl.PressBackArcade();
						hideArcade();
						showPlayGame();
						smg.playSoundFadeMenu();
					}else if(tmpPress == bTrainingStanding.name){ // in training	
						GlobalVar.page = 6;
						mainControl.PressTrainingStanding();
						hideTraining();
						showPauseButton();
						showSkillButton();
						StartCoroutine(waitResetSkill());
						smg.playSoundPlayGame();
						cooldownCanPress = 5;
						
						LunarAdmob.HideBanner();
					}else if(tmpPress == bTrainingBasicMoving.name){ // in training
						GlobalVar.page = 6;
						mainControl.PressTrainingBasicMoving();
						hideTraining();
						showPauseButton();
						showSkillButton();
						StartCoroutine(waitResetSkill());
						smg.playSoundPlayGame();
						cooldownCanPress = 5;
						
						LunarAdmob.HideBanner();
					}else if(tmpPress == bTrainingAdvanceMoving.name){ // in training
						GlobalVar.page = 6;
						mainControl.PressTrainingAdvanceMoving();
						hideTraining();
						showPauseButton();
						showSkillButton();
						StartCoroutine(waitResetSkill());
						smg.playSoundPlayGame();
						cooldownCanPress = 5;
						
						LunarAdmob.HideBanner();
					}else if(tmpPress == bBackTraining.name){ //back back training
						GlobalVar.page = 2;
						mainControl.PressBackTraining();
						hideTraining();
						showPlayGame();
						smg.playSoundFadeMenu();
					}else if(tmpPress == bChallengePrevious.name){
						if(GlobalVar.indexChoidInMenuChallenge <= 1){
							GlobalVar.indexChoidInMenuChallenge = 8;
						}else{
							GlobalVar.indexChoidInMenuChallenge -=1;
						}
						showFontChallenge();
						// The title snaps to the side it leaves from and tweens back to x 0 in
						// 0.15 s, which makes it look like a slide. The arrows jump 5 units
						// outward and tween back to 0.4 from the edges.
						setPosAxis(tChallengeChoid.transform,'x',-10,true);
						setPosAxis(tChallengeUnlockMessage.transform,'x',10,true);
						iTween.MoveTo(tChallengeChoid.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInCubic","time",0.15f, "delay", 0));						
						iTween.MoveTo(tChallengeUnlockMessage.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInCubic","time",0.15f, "delay", 0));
						
						setPosAxis(bChallengeNext.transform,'x',5,true);
						setPosAxis(bChallengePrevious.transform,'x',-5,true);
						iTween.MoveTo(bChallengeNext.gameObject,iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.4f, "easetype","easeInCubic","time",0.25f, "delay", 0));						
						iTween.MoveTo(bChallengePrevious.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.4f, "easetype","easeInCubic","time",0.25f, "delay", 0));
						smg.playSoundChange();
					}else if(tmpPress == bChallengeNext.name){
						if(GlobalVar.indexChoidInMenuChallenge >= 8){
							GlobalVar.indexChoidInMenuChallenge = 1;
						}else{
							GlobalVar.indexChoidInMenuChallenge +=1;
						}
						showFontChallenge();
						setPosAxis(tChallengeChoid.transform,'x',10,true);
						setPosAxis(tChallengeUnlockMessage.transform,'x',-10,true);
						iTween.MoveTo(tChallengeChoid.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInCubic","time",0.15f, "delay", 0));	
						iTween.MoveTo(tChallengeUnlockMessage.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInCubic","time",0.15f, "delay", 0));
						
						setPosAxis(bChallengeNext.transform,'x',5,true);
						setPosAxis(bChallengePrevious.transform,'x',-5,true);
						iTween.MoveTo(bChallengeNext.gameObject,iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.4f, "easetype","easeInCubic","time",0.25f, "delay", 0));						
						iTween.MoveTo(bChallengePrevious.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.4f, "easetype","easeInCubic","time",0.25f, "delay", 0));		
						smg.playSoundChange();
					}else if(tmpPress == bChallengePlay.name){// in challege
						// Play only starts a round when the chosen challenge's flag in
						// GlobalVar.challengeUnlock is '1'. A locked challenge ignores the tap, so
						// nothing changes and no sound plays.
						if(GlobalVar.challengeUnlock[GlobalVar.indexChoidInMenuChallenge] == '1'){
							GlobalVar.page = 6;
							mainControl.PressChallengePlay();
							hideChallenge();		
							showPauseButton();
							StartCoroutine(waitResetSkill());
							smg.playSoundPlayGame();
							cooldownCanPress = 5;
							enableBoostMenu();
							
							LunarAdmob.HideBanner();
						}
					}else if(tmpPress == bChallengeBack.name){ //back challenge
						GlobalVar.page = 2;
						mainControl.PressChallengeBack();
						hideChallenge();
						showPlayGame();
						smg.playSoundFadeMenu();
					}else if(tmpPress == bPause.name){ //in game
						GlobalVar.page = 7;
						mainControl.PressPauseGame();
						pauseAll.localPosition = new Vector3(0,0,9);
						bPause.position = new Vector3(PosX_RIGHT - 0.35f, 10, bPause.position.z);
						bSkillRoot.localPosition = new Vector3(bSkillRoot.localPosition.x, 10, 10);
						smg.playSoundClick();
						disableBoostMenu();
					}else if(tmpPress == "BT-boost"){ // boost menu
						activeBoostMenu();
						smg.playSoundClick();
					}else if(tmpPress == bSkill1.name){ //skill
						// A skill fires only when its cooldown and active time are both zero and
						// it is not already active. It then stays active for 10 s, and Update
						// counts that time down before starting the cooldown.
						if(skill1cd == 0 && skill1Time == 0 && !skill1Active){
							mainControl.PressSkill1();
							skill1Time = 10;
							skill1Active = true;
							smg.playSoundSkill1();
						}
					}else if(tmpPress == bSkill2.name){ // skill
						if(skill2cd == 0 && skill2Time == 0 && !skill2Active){
							mainControl.PressSkill2();
							skill2Time = 10;
							skill2Active = true;
							smg.playSoundSkill2();
						}
					}else if(tmpPress == bSkill3.name){ // skill
						if(skill3cd == 0 && skill3Time == 0 && !skill3Active){
							mainControl.PressSkill3();
							skill3Time = 10;
							skill3Active = true;
							smg.playSoundSkill3();
						}
					}else if(tmpPress == bResultRetry.name){ //retry
						// Retry from the result panel returns to page 6 with a 4 s lock. Skill
						// buttons come back only for modes outside the listed One Shot and
						// challenge modes, for example Time Attack and the training modes.
						LunarAdmob.ShowFullScreenWithCount();
						
						GlobalVar.page = 6;
						cooldownCanPress = 4;						
						hideResultTab();
						mainControl.PressPauseRetry();	
						showPauseButton();
						if(GlobalVar.gamemode !=GlobalVar.GameMode.ArcadeOneShot &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge50Ball &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge100Ball &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge200Ball &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge100BallWall &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge30sec &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge60sec &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge120sec &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge60secWall)
						showSkillButton();
						
						// The boost modes are both arcade modes and every challenge. The boost is
						// reset to none on retry and its panel comes back.
						if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot || 
							GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall){
							activeUseBoost(0);
							enableBoostMenu();
						}
						
						// The skills are reset at once and again 2 s later by waitResetSkill, so
						// the new round starts with full cooldowns.
						resetSkill();
						StartCoroutine(waitResetSkill());
						pauseAll.localPosition = new Vector3(0,30,9);
						smg.playSoundPlayGame();
						LunarAdmob.HideBanner();
					}else if(tmpPress == bResultExit.name){ //exit
						cooldownCanPress = 3;
						// Exit picks the menu page to return to: training modes go to 4 and both
						// arcade modes go to 3. Every other mode falls into the third branch,
						// because any value differs from at least one of the listed members, so it
						// gets page 5.
						if(GlobalVar.gamemode == GlobalVar.GameMode.TrainingStanding ||
							GlobalVar.gamemode == GlobalVar.GameMode.TrainingBasicMoving ||
							GlobalVar.gamemode == GlobalVar.GameMode.TrainingAdvanceMoving){
							GlobalVar.page = 4;
						}else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot || 
							GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack){
							GlobalVar.page = 3;
						}else if(GlobalVar.gamemode != GlobalVar.GameMode.Challenge50Ball ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge100Ball ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge200Ball ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge100BallWall ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge30sec ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge60sec ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge120sec ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge60secWall){
							GlobalVar.page = 5;
						}
						// Leaving a round always drops the boost to level 0, restoring the hoop
						// scale to 1, and takes the boost tab off-screen.
						activeUseBoost(0);
						disableBoostMenu();
						hideResultTab();
						mainControl.PressPauseExit();						
						pauseAll.localPosition = new Vector3(0,30,9);
						smg.playSoundFadeMenuExit();
						
						LunarAdmob.ShowFullScreen();
					}else if(tmpPress == bCollectionWall.name){
						if(collectionActive != 1){
							collectionActive = 1;
							style.initStyle();
							activeWall();
							smg.playSoundClick();
						}
					}else if(tmpPress == bCollectionHoop.name){
						if(collectionActive != 2){
							collectionActive = 2;
							style.initStyle();
							activeHoop();
							smg.playSoundClick();
						}
					}else if(tmpPress == bCollectionBall.name){
						if(collectionActive != 3){
							collectionActive = 3;	
							style.initStyle();
							// Choosing the ball tab also calls mainControl.ballFall. changeSelect
							// does the same each time the ball choice changes.
							activeBall();
							mainControl.ballFall();
							smg.playSoundClick();
						}
					}else if(tmpPress == bCollectionUpgrade.name){
						if(collectionActive != 4){
							collectionActive = 4;
							style.initStyle();
							activeUpgrade();
							smg.playSoundClick();
						}
					}else if(tmpPress == bCollectionNext.name){
						// changeSelect steps the choice forward and updates the label. The label
						// is then offset 0.05 units and tweened back to 0 as a small nudge, while
						// both arrows re-enter from x ±10.
						changeSelect(1);
						setPosAxis(tCollectionSelectionName.transform,'x',0.05f,true);
						tCollectionSelectionName.Commit();
						iTween.MoveTo(tCollectionSelectionName.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
						
						setPosAxis(bCollectionPrevious.transform,'x',-10,true);
						setPosAxis(bCollectionNext.transform,'x',10,true);
						iTween.MoveTo(bCollectionPrevious.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
						iTween.MoveTo(bCollectionNext.gameObject,iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
						smg.playSoundChange();
					}else if(tmpPress == bCollectionPrevious.name){
						changeSelect(-1);
						setPosAxis(tCollectionSelectionName.transform,'x',-0.05f,true);
						tCollectionSelectionName.Commit();
						iTween.MoveTo(tCollectionSelectionName.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
						
						setPosAxis(bCollectionNext.transform,'x',10,true);
						setPosAxis(bCollectionPrevious.transform,'x',-10,true);
						iTween.MoveTo(bCollectionPrevious.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
						iTween.MoveTo(bCollectionNext.gameObject,iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
						smg.playSoundChange();
					}else if(tmpPress == bCollectionBuyG.name){
						// The left buy button toggles: the first tap turns it into a "No." /
						// "Yes." confirmation, but only if the player can afford it. A tap while
						// confirming cancels and restores the price display.
						if(!askSure){
							popupAskSure();
						}else{
							removePopupAskSure();
						}
						
					}else if(tmpPress == bCollectionBuyCash.name){
						// The right buy button does nothing until the confirmation is showing.
						// There it is the "Yes." button and completes the purchase through
						// buyMoney.
						if(!askSure){
						}else{
							buyMoney();
						}
					}else if(tmpPress == "b0.99"){
						// The collider's name is passed to InAppBilling.Purchase as the product
						// id. G is only added when that call returns true. Packs 1 to 4 map to the
						// amounts in buyCash.
						if(InAppBilling.Purchase(tmpPress)){
							buyCash(1);
						}
					}else if(tmpPress == "b2.99"){
						if(InAppBilling.Purchase(tmpPress)){
							buyCash(2);
						}
					}else if(tmpPress == "b4.99"){
						if(InAppBilling.Purchase(tmpPress)){
							buyCash(3);
						}
					}else if(tmpPress == "b9.99"){
						if(InAppBilling.Purchase(tmpPress)){
							buyCash(4);
						}
					}else if(tmpPress == "bCashBack"){ //last button
						GlobalVar.page = 10;
						cashAll.localPosition = new Vector3(0,-50,5);
					}else if(tmpPress == bCollectionBack.name){
						GlobalVar.page = 0;
						hideCollection();
						showMainMenu();
						mainControl.PressBackCollection();
						style.initStyle();
						collectionActive = 0;
						tCollectionSelectionName.color = Color.white;
						smg.playSoundFadeMenu();
					}else if(tmpPress == "bQuitYes"){
						Application.Quit();
					}else if(tmpPress == "bQuitNo"){
						GlobalVar.page = 0;
						quitAll.localPosition = new Vector3(0,-100,5);						
					}else if(tmpPress == "bMoreGame"){
						activeMoreGame();
					}
				}			
				tmpPress = "";
			}
		}
		
			// Skill timers only run while mainControl.isStartGame is true and skillMode1Shoot is
			// false. Nothing shown here sets skillMode1Shoot to true.
			if(skillMode1Shoot){
			}else if(mainControl.isStartGame){
			//Skill1
				if(!skill1Active){
					// On cooldown, the remaining time falls by the frame time until it dips below
					// zero. It is then snapped to 0 and the button sparkles for 0.5 s. A value of
					// exactly 0 matches neither branch, so the sparkle happens once per cooldown.
					if(skill1cd > 0){
						skill1cd -= Time.deltaTime;						
					}else if(skill1cd < 0){
						skill1cd = 0;
						StartCoroutine(PlayParticleEmit(skill1ButtonEffect,0.5f));						
					}
				}else{
					if(skill1Time > 0){
						skill1Time -= Time.deltaTime;
						skill1ButtonEffect.emit = true;
					}else{
						skill1Time = 0;
						skill1Active = false;
						skill1cd = cdTime[0];
						skill1ButtonEffect.emit = false;
					}
				}
			//skill2
				if(!skill2Active){
					if(skill2cd > 0){
						skill2cd -= Time.deltaTime;						
					}else if(skill2cd < 0){
						skill2cd = 0;
						StartCoroutine(PlayParticleEmit(skill2ButtonEffect,0.5f));						
					}
				}else{
					if(skill2Time > 0){
						skill2Time -= Time.deltaTime;
						skill2ButtonEffect.emit = true;
					}else{
						skill2Time = 0;
						skill2Active = false;
						skill2cd = cdTime[1];
						skill2ButtonEffect.emit = false;
					}
				}
			//skill3
				if(!skill3Active){
					if(skill3cd > 0){
						skill3cd -= Time.deltaTime;						
					}else if(skill3cd < 0){
						skill3cd = 0;
						StartCoroutine(PlayParticleEmit(skill3ButtonEffect,0.5f));						
					}
				}else{
					if(skill3Time > 0){
						skill3Time -= Time.deltaTime;
						skill3ButtonEffect.emit = true;
					}else{
						skill3Time = 0;
						skill3Active = false;
						skill3cd = cdTime[2];
						skill3ButtonEffect.emit = false;
					}
				}
			}
			
			// Each bar's y scale is a 0 to 1 fill. While active it is run time over 10, so 5 s
			// left gives 0.5001. On cooldown it is the elapsed part of cdTime, so skill 1 with 15
			// s left gives 0.00007 and with 0 left gives about 1.00007. The 0.001 keeps the scale
			// above zero.
			if(skill1Active){
				lineSkill1.transform.localScale = new Vector3(1,(skill1Time+0.001f)/10,1);
			}else{
				lineSkill1.transform.localScale = new Vector3(1,(cdTime[0]-skill1cd+0.001f)/cdTime[0],1);
			}
			if(skill2Active){
				lineSkill2.transform.localScale = new Vector3(1,(skill2Time+0.001f)/10,1);
			}else{
				lineSkill2.transform.localScale = new Vector3(1,(cdTime[1]-skill2cd+0.001f)/cdTime[1],1);
			}
			if(skill3Active){
				lineSkill3.transform.localScale = new Vector3(1,(skill3Time+0.001f)/10,1);
			}else{
				lineSkill3.transform.localScale = new Vector3(1,(cdTime[2]-skill3cd+0.001f)/cdTime[2],1);
			}
			
			// The bar colour comes from the fill s: red is 1 - s and green is 2s - 1. A full bar
			// (s = 1) is pure green, a half bar is dark red (0.5, 0), and at s = 0.75 red is 0.25
			// and green is 0.5.
			lineSkill1.color = new Color(
			1-lineSkill1.transform.localScale.y,lineSkill1.transform.localScale.y*2-1,0
			);
			lineSkill2.color = new Color(
			1-lineSkill2.transform.localScale.y,lineSkill2.transform.localScale.y*2-1,0
			);
			lineSkill3.color = new Color(
			1-lineSkill3.transform.localScale.y,lineSkill3.transform.localScale.y*2-1,0
			);
			
			// An icon is dimmed to half grey while its cooldown is above zero and shown white
			// otherwise. During the active period the cooldown is 0, so the icon stays white.
			if(skill1cd > 0){
				iconSkill1.color = Color.grey/2;
			}else{
				iconSkill1.color = Color.white;
			}
			
			if(skill2cd > 0){
				iconSkill2.color = Color.grey/2;
			}else{
				iconSkill2.color = Color.white;
			}
			
			if(skill3cd > 0){
				iconSkill3.color = Color.grey/2;
			}else{
				iconSkill3.color = Color.white;
			}
			
			// The gold label is refreshed from GlobalVar.moneyAll every frame, so spending or
			// buying G shows at once without each branch updating it.
			tCollectionGold.text = "" + GlobalVar.moneyAll + " G";
			tCollectionGold.Commit();
	}
	
	/// <summary>
	/// Recomputes which challenges are unlocked, stores the result, then fills the title, lock
	/// message and Play/Locked label for the current index 1 to 8.
	/// </summary>
	void showFontChallenge(){
				//unlock
		char[] strFromFile = PlayerPrefs.GetString("unlockChallenge").ToCharArray();
		
		// The stored "unlockChallenge" string must have at least nine characters, because indices
		// 1 to 8 are read and written here. Odd indices unlock from the Time Attack high score
		// (above 100, 250, 350, 500) and even ones from the One Shot high score (above 4, 10, 18,
		// 24). A Time Attack best of 260 turns indices 1 and 3 to '1'.
		if(strFromFile[1] == '0' && PlayerPrefs.GetInt("scoreHighArcadeTimeAttack") > 100)
			strFromFile[1] = '1';
		if(strFromFile[3] == '0' && PlayerPrefs.GetInt("scoreHighArcadeTimeAttack") > 250)
			strFromFile[3] = '1';
		if(strFromFile[5] == '0' && PlayerPrefs.GetInt("scoreHighArcadeTimeAttack") > 350)
			strFromFile[5] = '1';
		if(strFromFile[7] == '0' && PlayerPrefs.GetInt("scoreHighArcadeTimeAttack") > 500)
			strFromFile[7] = '1';
			
		if(strFromFile[2] == '0' && PlayerPrefs.GetInt("scoreHighArcadeOneShot") > 4)
			strFromFile[2] = '1';
		if(strFromFile[4] == '0' && PlayerPrefs.GetInt("scoreHighArcadeOneShot") > 10)
			strFromFile[4] = '1';
		if(strFromFile[6] == '0' && PlayerPrefs.GetInt("scoreHighArcadeOneShot") > 18)
			strFromFile[6] = '1';
		if(strFromFile[8] == '0' && PlayerPrefs.GetInt("scoreHighArcadeOneShot") > 24)
			strFromFile[8] = '1';
		
		// The updated flags are saved and copied into GlobalVar.challengeUnlock, which the Play
		// branch in Update checks. Flags only ever change from '0' to '1' here.
		PlayerPrefs.SetString("unlockChallenge",new string(strFromFile));
		GlobalVar.challengeUnlock = PlayerPrefs.GetString("unlockChallenge");
		
		// Index to challenge: 1 is 30 s, 2 is 50 balls, 3 is 60 s, 4 is 100 balls, 5 is 120 s, 6
		// is 200 balls, 7 is 60 s wall or ground, 8 is 100 balls wall or ground. Each lock message
		// repeats the score threshold used above for the same index.
		if(GlobalVar.indexChoidInMenuChallenge == 1){
			tChallengeChoid.text = "30 Sec.";
			
			if(GlobalVar.challengeUnlock[GlobalVar.indexChoidInMenuChallenge] == '1'){
				tChallengeUnlockMessage.text = "";
				tChallengePlay.text = "Play";
				tChallengePlay.color = Color.white;
			}else{
				tChallengeUnlockMessage.text = "Unlock by...\nGot Score > 100\nin Arcade Time Attack.";
				tChallengePlay.text = "Locked";
				tChallengePlay.color = Color.grey;
			}
		}else if(GlobalVar.indexChoidInMenuChallenge == 2){
			tChallengeChoid.text = "50 Ball";
			
			if(GlobalVar.challengeUnlock[GlobalVar.indexChoidInMenuChallenge] == '1'){
				tChallengeUnlockMessage.text = "";
				tChallengePlay.text = "Play";
				tChallengePlay.color = Color.white;
			}else{
				tChallengeUnlockMessage.text = "Unlock by...\nGot Stage > 4\nin Arcade One Shot.";
				tChallengePlay.text = "Locked";
				tChallengePlay.color = Color.grey;
			}
		}else if(GlobalVar.indexChoidInMenuChallenge == 3){
			tChallengeChoid.text = "60 Sec.";
			
			if(GlobalVar.challengeUnlock[GlobalVar.indexChoidInMenuChallenge] == '1'){
				tChallengeUnlockMessage.text = "";
				tChallengePlay.text = "Play";
				tChallengePlay.color = Color.white;
			}else{
				tChallengeUnlockMessage.text = "Unlock by...\nGot Score > 250\nin Arcade Time Attack.";
				tChallengePlay.text = "Locked";
				tChallengePlay.color = Color.grey;
			}
		}else if(GlobalVar.indexChoidInMenuChallenge == 4){
			tChallengeChoid.text = "100 Ball";
			
			if(GlobalVar.challengeUnlock[GlobalVar.indexChoidInMenuChallenge] == '1'){
				tChallengeUnlockMessage.text = "";
				tChallengePlay.text = "Play";
				tChallengePlay.color = Color.white;
			}else{
				tChallengeUnlockMessage.text = "Unlock by...\nGot Stage > 10\nin Arcade One Shot.";
				tChallengePlay.text = "Locked";
				tChallengePlay.color = Color.grey;
			}
		}else if(GlobalVar.indexChoidInMenuChallenge == 5){
			tChallengeChoid.text = "120 Sec.";
			
			if(GlobalVar.challengeUnlock[GlobalVar.indexChoidInMenuChallenge] == '1'){
				tChallengeUnlockMessage.text = "";
				tChallengePlay.text = "Play";
				tChallengePlay.color = Color.white;
			}else{
				tChallengeUnlockMessage.text = "Unlock by...\nGot Score > 350\nin Arcade Time Attack.";
				tChallengePlay.text = "Locked";
				tChallengePlay.color = Color.grey;
			}
		}else if(GlobalVar.indexChoidInMenuChallenge == 6){
			tChallengeChoid.text = "200 Ball";
			
			if(GlobalVar.challengeUnlock[GlobalVar.indexChoidInMenuChallenge] == '1'){
				tChallengeUnlockMessage.text = "";
				tChallengePlay.text = "Play";
				tChallengePlay.color = Color.white;
			}else{
				tChallengeUnlockMessage.text = "Unlock by...\nGot Stage > 18\nin Arcade One Shot.";
				tChallengePlay.text = "Locked";
				tChallengePlay.color = Color.grey;
			}
		}else if(GlobalVar.indexChoidInMenuChallenge == 7){
			tChallengeChoid.text = "60 Sec. Hit\nWall Or Ground";
			
			if(GlobalVar.challengeUnlock[GlobalVar.indexChoidInMenuChallenge] == '1'){
				tChallengeUnlockMessage.text = "";
				tChallengePlay.text = "Play";
				tChallengePlay.color = Color.white;
			}else{
				tChallengeUnlockMessage.text = "Unlock by...\nGot Score > 500\nin Arcade Time Attack.";
				tChallengePlay.text = "Locked";
				tChallengePlay.color = Color.grey;
			}
		}else if(GlobalVar.indexChoidInMenuChallenge == 8){
			tChallengeChoid.text = "100 Ball Hit\nWall Or Ground";
			
			if(GlobalVar.challengeUnlock[GlobalVar.indexChoidInMenuChallenge] == '1'){
				tChallengeUnlockMessage.text = "";
				tChallengePlay.text = "Play";
				tChallengePlay.color = Color.white;
			}else{
				tChallengeUnlockMessage.text = "Unlock by...\nGot Stage > 24\nin Arcade One Shot.";
				tChallengePlay.text = "Locked";
				tChallengePlay.color = Color.grey;
			}
		}
		
		// tk2dTextMesh changes to text or colour only show after Commit, so all three labels are
		// committed once at the end.
		tChallengeChoid.Commit();
		tChallengeUnlockMessage.Commit();
		tChallengePlay.Commit();
	}
	/// <summary>
	/// Name of the collider pressed while the game is paused. OnGUI's release handler compares
	/// against it, just as Update does with tmpPress.
	/// </summary>
	private string namePauseBT = "";
	
	/// <summary>
	/// Handles input that must work while the game is paused, together with the Back key, and
	/// refreshes the gold label.
	/// </summary>
	void OnGUI(){
		// While Time.timeScale is 0, Time.deltaTime is 0, so the lock is run down here by a fixed
		// 0.033 per call instead. Taps in this block are not gated by the lock.
		if(Time.timeScale == 0){
			if(cooldownCanPress > 0){
				cooldownCanPress -= 0.033f;
				if(cooldownCanPress <= 0){
					cooldownCanPress = 0;
				}
			}
			
			if(Input.GetMouseButtonDown(0)) {
				RaycastHit hit;
				Ray ray = camGui.ScreenPointToRay(Input.mousePosition);
					if( Physics.Raycast(ray,out hit, 10) ) {
						namePauseBT = hit.collider.name;
					}
			}else if(Input.GetMouseButtonUp(0)) {
				RaycastHit hit;
				Ray ray = camGui.ScreenPointToRay(Input.mousePosition);				
				// A paused tap counts only when press and release hit the same collider name.
				// Unlike Update, namePauseBT is not cleared afterwards.
				if( Physics.Raycast(ray,out hit, 10) && hit.collider.name == namePauseBT) {				
					// Resume sets page 6, hides the pause panel and shows the pause button with no
					// delay. Skill buttons and the boost tab return for the same modes as in the
					// retry branch in Update.
					if(hit.collider.name == bPauseResume.name){ //back pause
						GlobalVar.page = 6;
						mainControl.PressPauseResume();
						showPauseButtonNow();
						if(GlobalVar.gamemode != GlobalVar.GameMode.ArcadeOneShot &&
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge50Ball &&
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge100Ball &&
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge200Ball &&
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge100BallWall &&
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge30sec &&
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge60sec &&
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge120sec &&
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge60secWall)
						showSkillButtonNow();
						
						if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot || 
							GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall)
							enableBoostMenu(); //active boost button
						
						
						pauseAll.localPosition = new Vector3(0,30,9);
						smg.playSoundClick();
					}else if(hit.collider.name == bPauseRetry.name){//retry
						LunarAdmob.ShowFullScreenWithCount();
						GlobalVar.page = 6;
						cooldownCanPress = 3;
						mainControl.PressPauseRetry();	
						showPauseButton();
						if(GlobalVar.gamemode !=GlobalVar.GameMode.ArcadeOneShot &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge50Ball &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge100Ball &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge200Ball &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge100BallWall &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge30sec &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge60sec &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge120sec &&
							GlobalVar.gamemode !=GlobalVar.GameMode.Challenge60secWall)
							showSkillButton();
						
						if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot || 
							GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall){
							activeUseBoost(0); //disable boost
							StartCoroutine(
								waitEnableBoostMenu(4)
							);
						}
						
						resetSkill();
						StartCoroutine(waitResetSkill());
						pauseAll.localPosition = new Vector3(0,30,9);
						smg.playSoundClick();
					}else if(hit.collider.name == bPauseExit.name){  //exit
						// Chooses the menu page exactly as the result-panel exit does: training
						// goes to 4, arcade to 3, and every other mode to 5.
						if(GlobalVar.gamemode == GlobalVar.GameMode.TrainingStanding ||
							GlobalVar.gamemode == GlobalVar.GameMode.TrainingBasicMoving ||
							GlobalVar.gamemode == GlobalVar.GameMode.TrainingAdvanceMoving){
							GlobalVar.page = 4;
						}else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot || 
							GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack){
							GlobalVar.page = 3;
						}else if(GlobalVar.gamemode != GlobalVar.GameMode.Challenge50Ball ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge100Ball ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge200Ball ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge100BallWall ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge30sec ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge60sec ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge120sec ||
							GlobalVar.gamemode != GlobalVar.GameMode.Challenge60secWall){
							GlobalVar.page = 5;
						}
						mainControl.PressPauseExit();
						pauseAll.localPosition = new Vector3(0,30,9);
						smg.playSoundFadeMenuExit();
						activeUseBoost(0); //disable boost
						disableBoostMenu();
						LunarAdmob.ShowFullScreen();
					}else if(hit.collider.name == "BT-boostNotNow" || hit.collider.name == "BT-boost"){ // back boost
						deactiveBoostMenu();
						smg.playSoundClick();
					}else if(hit.collider.name == "BT-buyBoost1"){ //buy boost
						if(!(currentBoostMode >= 1)){
							if(GlobalVar.moneyAll >= GlobalVar.boostPriceG[0]){
								GlobalVar.moneyAll -= GlobalVar.boostPriceG[0];
								activeUseBoost(1);
							}else{
								activeButtonBuyCash();
							}
							smg.playSoundClick();
						}
					}else if(hit.collider.name == "BT-buyBoost2"){ //buy boost
						if(!(currentBoostMode >= 2)){
							if(GlobalVar.moneyAll >= GlobalVar.boostPriceG[1]){
								GlobalVar.moneyAll -= GlobalVar.boostPriceG[1];
								activeUseBoost(2);
							}else{
								activeButtonBuyCash();
							}
							smg.playSoundClick();
						}
					}else if(hit.collider.name == "BT-buyBoost3"){ //buy boost
						// For level 3 a shortfall only plays the click; the cash panel is not
						// opened.
						if(!(currentBoostMode >= 3)){
							if(GlobalVar.moneyAll >= GlobalVar.boostPriceG[2]){
								GlobalVar.moneyAll -= GlobalVar.boostPriceG[2];
								activeUseBoost(3);
							}
							smg.playSoundClick();
						}
					}
				
			}
		}
		
	}
		// Back key handling. GetKeyDown stays true for the whole frame while OnGUI can run more
		// than once per frame, so each branch sets a lock to stop a second step in the same frame.
		// Each branch moves one screen back according to GlobalVar.page.
		if(Input.GetKeyDown(KeyCode.Escape) && cooldownCanPress <= 0){//Android Back
			// Page -10 is the quit prompt: Back closes it. On page 0, Back opens it.
			if(GlobalVar.page == -10){ //menu quit yn	
				quitAll.localPosition = new Vector3(0,-100,5);
				GlobalVar.page = 0;
				cooldownCanPress = 1;
			}else if(GlobalVar.page == 0){//menu
				quitAll.localPosition = new Vector3(0,0,5);
				GlobalVar.page = -10;
				cooldownCanPress = 1;
			}else if(GlobalVar.page == 1){ // back - main
				hideCollection();
				showMainMenu();
				mainControl.PressBackCollection();
				style.initStyle();
				collectionActive = 0;
				tCollectionSelectionName.color = Color.white;
				smg.playSoundFadeMenu();
				
				GlobalVar.page = 0;
				cooldownCanPress = 1;
			}else if(GlobalVar.page == 2){ // back - main
				mainControl.PressBackPlayGame();
				hidePlayGame();
				showMainMenu();
				smg.playSoundFadeMenu();
				
				GlobalVar.page = 0;
				cooldownCanPress = 1;
			}else if(GlobalVar.page == 3){ // back - playgame
				mainControl.PressBackArcade();
				hideArcade();
				showPlayGame();
				smg.playSoundFadeMenu();
				
				GlobalVar.page = 2;
				cooldownCanPress = 1;
			}else if(GlobalVar.page == 4){ // back - playgame
				mainControl.PressBackTraining();
				hideTraining();
				showPlayGame();
				smg.playSoundFadeMenu();
				
				GlobalVar.page = 2;
				cooldownCanPress = 1;
			}else if(GlobalVar.page ==5){ // back - playgame
				mainControl.PressChallengeBack();
				hideChallenge();
				showPlayGame();
				smg.playSoundFadeMenu();
				
				GlobalVar.page = 2;
				cooldownCanPress = 1;
			}else if(GlobalVar.page ==6){ //back - pause in game
				mainControl.PressPauseGame();
				pauseAll.localPosition = new Vector3(0,0,9);
				bPause.position = new Vector3(PosX_RIGHT - 0.35f, 10, bPause.position.z);
				bSkillRoot.localPosition = new Vector3(bSkillRoot.localPosition.x, 10, 10);
				smg.playSoundClick();
				
				GlobalVar.page = 7;
				cooldownCanPress = 1;
				
				disableBoostMenu();
			}else if(GlobalVar.page == 7){ //in game - back to resume game
				mainControl.PressPauseResume();
				showPauseButtonNow();
				if(GlobalVar.gamemode != GlobalVar.GameMode.ArcadeOneShot &&
						GlobalVar.gamemode != GlobalVar.GameMode.Challenge50Ball &&
						GlobalVar.gamemode != GlobalVar.GameMode.Challenge100Ball &&
						GlobalVar.gamemode != GlobalVar.GameMode.Challenge200Ball &&
						GlobalVar.gamemode != GlobalVar.GameMode.Challenge100BallWall &&
						GlobalVar.gamemode != GlobalVar.GameMode.Challenge30sec &&
						GlobalVar.gamemode != GlobalVar.GameMode.Challenge60sec &&
						GlobalVar.gamemode != GlobalVar.GameMode.Challenge120sec &&
						GlobalVar.gamemode != GlobalVar.GameMode.Challenge60secWall)
						showSkillButtonNow();
						
						if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot || 
							GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec ||
							GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall)
							enableBoostMenu(); //active boost button
						
						pauseAll.localPosition = new Vector3(0,30,9);
						smg.playSoundClick();
						GlobalVar.page = 6;
						cooldownCanPress = 2.5f;
			}else if(GlobalVar.page == 8){ //fool proof
				GlobalVar.page = 10;
				cooldownCanPress = 0.5f;
				cashAll.localPosition = new Vector3(0,-50,5);
			}
		}
		
		// Repeats the gold refresh from Update, so the label stays current while paused, when
		// Update's other work may not matter.
		tCollectionGold.text = "" + GlobalVar.moneyAll + " G";
		tCollectionGold.Commit();
	}
	
	void InitGameCenter(){
	}
	
	private void skillIsAready(int skillNumber){
		if(skillNumber == 1){
		}
	}
	
	/// <summary>
	/// Lowers each positive skill cooldown by one whole unit.
	/// </summary>
	void nextTurnSkill(){
		if(skill1cd>0)
			skill1cd--;
		if(skill2cd>0)
			skill2cd--;
		if(skill3cd>0)
			skill3cd--;
	}
	
	/// <summary>
	/// When true, Update skips the skill timers and resetSkill uses the fixed cooldowns 10, 15 and
	/// 30 instead of cdTime.
	/// </summary>
	private bool skillMode1Shoot = false;
	
	/// <summary>
	/// Per-skill state: the active flag, the remaining cooldown, and the remaining active time in
	/// seconds. Update advances these, the skill taps start them, and resetSkill clears them.
	/// </summary>
	private bool skill1Active = false;
	private float skill1cd = 0;
	private float skill1Time = 0;
	
	private bool skill2Active = false;
	private float skill2cd = 0;
	private float skill2Time = 0;
	
	private bool skill3Active = false;
	private float skill3cd = 0;
	private float skill3Time = 0;
	
	/// <summary>
	/// Resets the skills after a 2 s wait, so the timers start after the round's opening animation.
	/// </summary>
	IEnumerator waitResetSkill() { 
			yield return new WaitForSeconds(2.0f);
			resetSkill();
	}
	
	/// <summary>
	/// Stops every active skill and its emitter and puts each skill on a full cooldown. It does not
	/// touch the run times when skillMode1Shoot is set.
	/// </summary>
	void resetSkill(){
		skill1Active = false;
		skill2Active = false;
		skill3Active = false;
		skill1ButtonEffect.emit = false;
		skill2ButtonEffect.emit = false;
		skill3ButtonEffect.emit = false;
		if(skillMode1Shoot){
			skill1cd = 10;
			skill2cd = 15;
			skill3cd = 30;
		}else{
			skill1cd = cdTime[0];
			skill1Time = 0;
			skill2cd = cdTime[1];
			skill2Time = 0;
			skill3cd = cdTime[2];
			skill3Time = 0;
		}
	}
	
	/// <summary>
	/// Turns an emitter on for the given number of seconds and then off. The wait runs in scaled
	/// time.
	/// </summary>
	IEnumerator PlayParticleEmit(ParticleEmitter emit, float time){
		emit.emit = true;
		yield return new WaitForSeconds(time);
		emit.emit = false;
	}
	
	/// <summary>
	/// Slides the main menu in, with the More Games button and logo dropping in and Play and
	/// Collection rising to y -3 and -4. Each show and hide method below ends with a 0.5 s lock.
	/// </summary>
	private void showMainMenu(){
		iTween.MoveTo(bMoreGame.gameObject, iTween.Hash("islocal", true,"y", 4.7f, "easetype","easeInOutBack","time",0.5f, "delay", 0.5f));
		
		iTween.MoveTo(logo.gameObject,iTween.Hash("islocal", true,"y",1f, "easetype","easeInOutBack","time",0.5f, "delay",0));
		iTween.MoveTo(bPlayGame.gameObject,iTween.Hash("islocal", true,"y",-3, "easetype","easeInOutCubic","time",0.25f, "delay", 0.25f));
		iTween.MoveTo(bCollection.gameObject,iTween.Hash("islocal", true,"y",-4, "easetype","easeInOutCubic","time",0.25f, "delay", 0.35f));
		cooldownCanPress = 0.5f;
	}
	
	private void hideMainMenu(){
		iTween.MoveTo(bMoreGame.gameObject, iTween.Hash("islocal", true,"y", 10, "easetype","easeInOutBack","time",0.5f, "delay", 0));
		
		iTween.MoveTo(logo.gameObject,iTween.Hash("islocal", true,"y",10, "easetype","easeInOutBack","time",0.5f, "delay",0));
		iTween.MoveTo(bPlayGame.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInOutCubic","time",0.25f, "delay", 0.1f));
		iTween.MoveTo(bCollection.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		cooldownCanPress = 0.5f;
	}
	
	private void showPlayGame(){
		iTween.MoveTo(logoPlayGame.gameObject,iTween.Hash("islocal", true,"y",3, "easetype","easeInOutBack","time",0.5f, "delay",0));
		iTween.MoveTo(bArcade.gameObject,iTween.Hash("islocal", true,"y",-1, "easetype","easeInOutCubic","time",0.25f, "delay", 0.25f));
		iTween.MoveTo(bTraining.gameObject,iTween.Hash("islocal", true,"y",-2, "easetype","easeInOutCubic","time",0.25f, "delay", 0.35f));
		iTween.MoveTo(bChallenge.gameObject,iTween.Hash("islocal", true,"y",-3, "easetype","easeInOutCubic","time",0.25f, "delay", 0.45f));
		iTween.MoveTo(bBackPlayGame.gameObject,iTween.Hash("islocal", true,"y",-4, "easetype","easeInOutCubic","time",0.25f, "delay", 0.55f));
		cooldownCanPress = 0.5f;
	}
	
	private void hidePlayGame(){
		iTween.MoveTo(logoPlayGame.gameObject,iTween.Hash("islocal", true,"y",10, "easetype","easeInOutBack","time",0.5f, "delay",0));
		iTween.MoveTo(bArcade.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInOutCubic","time",0.25f, "delay", 0.2f));
		iTween.MoveTo(bTraining.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInOutCubic","time",0.25f, "delay", 0.15f));
		iTween.MoveTo(bChallenge.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInOutCubic","time",0.25f, "delay", 0.1f));
		iTween.MoveTo(bBackPlayGame.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		cooldownCanPress = 0.5f;
	}
	
	/// <summary>
	/// Arcade buttons rise in order from Time Attack to Back, each 0.1 s after the previous. The
	/// hide methods reverse the stagger so that the last-shown item leaves first.
	/// </summary>
	public void showArcade(){
		iTween.MoveTo(logoArcade.gameObject,iTween.Hash("islocal", true,"y",3, "easetype","easeInOutBack","time",0.5f, "delay",0));
		iTween.MoveTo(bArcadeTimeAttack.gameObject,iTween.Hash("islocal", true,"y",-2, "easetype","easeInCubic","time",0.25f, "delay", 0.25f));
		iTween.MoveTo(bArcadeOneShot.gameObject,iTween.Hash("islocal", true,"y",-3, "easetype","easeInCubic","time",0.25f, "delay", 0.35f));
		iTween.MoveTo(bBackArcade.gameObject,iTween.Hash("islocal", true,"y",-4, "easetype","easeInCubic","time",0.25f, "delay", 0.45f));
		cooldownCanPress = 0.5f;
	}
	
	private void hideArcade(){
		iTween.MoveTo(logoArcade.gameObject,iTween.Hash("islocal", true,"y",10, "easetype","easeInOutBack","time",0.5f, "delay",0));
		iTween.MoveTo(bArcadeOneShot.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInCubic","time",0.25f, "delay", 0.15f));
		iTween.MoveTo(bArcadeTimeAttack.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInCubic","time",0.25f, "delay", 0.1f));
		iTween.MoveTo(bBackArcade.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInCubic","time",0.25f, "delay", 0));
		cooldownCanPress = 0.5f;
	}
	
	public void showTraining(){
		iTween.MoveTo(logoTraining.gameObject,iTween.Hash("islocal", true,"y",3, "easetype","easeInOutBack","time",0.5f, "delay",0));
		iTween.MoveTo(bTrainingStanding.gameObject,iTween.Hash("islocal", true,"y",-1, "easetype","easeInCubic","time",0.25f, "delay", 0.25f));
		iTween.MoveTo(bTrainingBasicMoving.gameObject,iTween.Hash("islocal", true,"y",-2, "easetype","easeInCubic","time",0.25f, "delay", 0.35f));
		iTween.MoveTo(bTrainingAdvanceMoving.gameObject,iTween.Hash("islocal", true,"y",-3, "easetype","easeInCubic","time",0.25f, "delay", 0.45f));
		iTween.MoveTo(bBackTraining.gameObject,iTween.Hash("islocal", true,"y",-4, "easetype","easeInCubic","time",0.25f, "delay", 0.55f));
		cooldownCanPress = 0.5f;
	}
	
	private void hideTraining(){
		iTween.MoveTo(logoTraining.gameObject,iTween.Hash("islocal", true,"y",10, "easetype","easeInOutBack","time",0.5f, "delay",0));
		iTween.MoveTo(bTrainingStanding.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInCubic","time",0.25f, "delay", 0.2f));
		iTween.MoveTo(bTrainingBasicMoving.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInCubic","time",0.25f, "delay", 0.15f));
		iTween.MoveTo(bTrainingAdvanceMoving.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInCubic","time",0.25f, "delay", 0.1f));
		iTween.MoveTo(bBackTraining.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInCubic","time",0.25f, "delay", 0));
		cooldownCanPress = 0.5f;
	}
	
	/// <summary>
	/// The challenge title, arrows and lock message slide in sideways. The arrows go to world x 0.4
	/// inside each screen edge, so their positions do not depend on the parent's offset.
	/// </summary>
	public void showChallenge(){
		iTween.MoveTo(logoChallenge.gameObject,iTween.Hash("islocal", true,"y",3, "easetype","easeInOutBack","time",0.5f, "delay",0));
		iTween.MoveTo(tChallengeChoid.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInCubic","time",0.25f, "delay", 0.25f));
		
		iTween.MoveTo(bChallengeNext.gameObject,iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.4f, "easetype","easeInCubic","time",0.25f, "delay", 0));						
		iTween.MoveTo(bChallengePrevious.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.4f, "easetype","easeInCubic","time",0.25f, "delay", 0));
		
		iTween.MoveTo(tChallengeUnlockMessage.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInCubic","time",0.25f, "delay", 0.45f));
		
		iTween.MoveTo(bChallengePlay.gameObject,iTween.Hash("islocal", true,"y",-3, "easetype","easeInCubic","time",0.25f, "delay", 0.25f));
		iTween.MoveTo(bChallengeBack.gameObject,iTween.Hash("islocal", true,"y",-4, "easetype","easeInCubic","time",0.25f, "delay", 0.35f));
		cooldownCanPress = 0.5f;
	}
	
	/// <summary>
	/// Hiding sends the arrows to local x ±10, the same parking values Start used.
	/// </summary>
	private void hideChallenge(){
		iTween.MoveTo(logoChallenge.gameObject,iTween.Hash("islocal", true,"y",10, "easetype","easeInOutBack","time",0.5f, "delay",0));
		iTween.MoveTo(tChallengeChoid.gameObject,iTween.Hash("islocal", true,"x",10, "easetype","easeInCubic","time",0.25f, "delay", 0));
		
		iTween.MoveTo(bChallengeNext.gameObject,iTween.Hash("islocal", true,"x",10, "easetype","easeInCubic","time",0.25f, "delay", 0));						
		iTween.MoveTo(bChallengePrevious.gameObject,iTween.Hash("islocal", true,"x",-10, "easetype","easeInCubic","time",0.25f, "delay", 0));
		
		iTween.MoveTo(tChallengeUnlockMessage.gameObject,iTween.Hash("islocal", true,"x",-10, "easetype","easeInCubic","time",0.25f, "delay", 0));
		
		iTween.MoveTo(bChallengePlay.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInCubic","time",0.25f, "delay", 0.1f));
		iTween.MoveTo(bChallengeBack.gameObject,iTween.Hash("islocal", true,"y",-10, "easetype","easeInCubic","time",0.25f, "delay", 0));
		cooldownCanPress = 0.5f;
	}
	
	/// <summary>
	/// The Now variants move immediately and are used on resume. The plain show variants wait 2 s
	/// so that the buttons appear after a new round's intro.
	/// </summary>
	private void showPauseButtonNow(){
		iTween.MoveTo(bPause.gameObject,iTween.Hash("islocal", true,"y",4.7f, "easetype","easeInOutBack","time",0.5f, "delay",0));
	}
	
	public void showPauseButton(){
		iTween.MoveTo(bPause.gameObject,iTween.Hash("islocal", true,"y",4.7f, "easetype","easeInOutBack","time",0.5f, "delay",2));
	}
	
	public void hidePauseButton(){
		iTween.MoveTo(bPause.gameObject,iTween.Hash("islocal", true,"y",10, "easetype","easeInOutBack","time",0.5f, "delay",0));
	}
		
	private void showSkillButtonNow(){
		iTween.MoveTo(bSkillRoot.gameObject,iTween.Hash("islocal", true,"y",5, "easetype","easeInOutBack","time",0.5f, "delay",0));
	}
	
	public void showSkillButton(){
		iTween.MoveTo(bSkillRoot.gameObject,iTween.Hash("islocal", true,"y",5, "easetype","easeInOutBack","time",0.5f, "delay",2));
	}
	
	public void hideSkillButton(){
		iTween.MoveTo(bSkillRoot.gameObject,iTween.Hash("islocal", true,"y",10, "easetype","easeInOutBack","time",0.5f, "delay",0));
	}
	
	/// <summary>
	/// Parks the collection screen. Side items go to x ±10, the selection header to y -10 and the
	/// gold label to y 10. The gold label is also placed one world unit from the left edge, which
	/// makes initCollection depend on PosX_LEFT.
	/// </summary>
	private void initCollection(){
		setPosAxis(logoCollection.transform,'x',-10,true);
		setPosAxis(bCollectionBack.transform,'x',10,true);
		
		setPosAxis(bCollectionWall.transform,'x',-10,true);
		setPosAxis(bCollectionHoop.transform,'x',-10,true);
		setPosAxis(bCollectionBall.transform,'x',-10,true);
		setPosAxis(bCollectionUpgrade.transform,'x',-10,true);
		
		setPosAxis(tabCollectionUpgradeDetail.transform,'x',10,true);
		
		setPosAxis(headSelection.transform,'y',-10,true);
		
		setPosAxis(bCollectionPrevious.transform,'x',-10,true);
		setPosAxis(bCollectionNext.transform,'x',10,true);
		
		setPosAxis(bCollectionBuyG.transform,'x',-10,true);
		setPosAxis(bCollectionBuyCash.transform,'x',10,true);
		setPosAxis(tCollectionGold.transform,'y',10,true);
		setPosAxis(tCollectionGold.transform,'x', PosX_LEFT + 1,false);
		
		setPosAxis(tCollectionTabUpgradeDetail.transform,'x',10,true);
		
		setPosAxis(tCollectionSelectionName.transform,'x',10,true);
	}
	
	/// <summary>
	/// Slides the collection screen in with delays from 0.9 s to 2 s. The tabs stop 0.5 units past
	/// the left edge, and the Upgrade tab 0.44 inside it, so each shows only its visible part. The
	/// 2 s lock lasts until the last tween starts.
	/// </summary>
	private void showCollection(){
		iTween.MoveTo(
			logoCollection.gameObject,
			iTween.Hash("islocal", false,"x",PosX_LEFT + 2, "easetype","easeInOutBack","time",0.5f, "delay",0.9f));
		
		iTween.MoveTo(
			bCollectionWall.gameObject,
			iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.5f, "delay",1));
			
		iTween.MoveTo(
			bCollectionHoop.gameObject,
			iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.5f, "delay",1.1f));
			
		iTween.MoveTo(
			bCollectionBall.gameObject,
			iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.5f, "delay",1.2f));
			
		iTween.MoveTo(
			bCollectionUpgrade.gameObject,
			iTween.Hash("islocal", false,"x",PosX_LEFT + 0.44f, "easetype","easeInOutBack","time",0.5f, "delay",1.3f));
			
		iTween.MoveTo(
			headSelection.gameObject,
			iTween.Hash("islocal", true,"y",-7.9f, "easetype","easeInOutCubic","time",0.5f, "delay",1.4f));
		
		tCollectionSelectionName.text = "Select Collection";
		tCollectionSelectionName.Commit();
		iTween.MoveTo(
			tCollectionSelectionName.gameObject,
			iTween.Hash("islocal", true,"x",0, "easetype","easeInOutCubic","time",0.5f, "delay",1.6f));
		iTween.MoveTo(
			tCollectionGold.gameObject,
			iTween.Hash("islocal", true,"y",-2.2f, "easetype","easeInOutCubic","time",0.5f, "delay",1.7f));
			
		iTween.MoveTo(
			bCollectionBack.gameObject,
			iTween.Hash("islocal", false,"x",PosX_RIGHT + 0.75f, "easetype","easeInOutCubic","time",0.5f, "delay",2));
		cooldownCanPress = 2;
	}
	
	/// <summary>
	/// Sends everything back to the parking values from initCollection, closes any buy panel and
	/// dims all four tabs to grey. The 1.5 s lock covers the 0.5 s tweens.
	/// </summary>
	private void hideCollection(){
		iTween.MoveTo(
			logoCollection.gameObject,
			iTween.Hash("islocal", true,"x",-10, "easetype","easeInOutBack","time",0.5f, "delay",0));
		
		iTween.MoveTo(
			bCollectionWall.gameObject,
			iTween.Hash("islocal", true,"x",-10, "easetype","easeInOutBack","time",0.5f, "delay",0));
			
		iTween.MoveTo(
			bCollectionHoop.gameObject,
			iTween.Hash("islocal", true,"x",-10, "easetype","easeInOutBack","time",0.5f, "delay",0));
			
		iTween.MoveTo(
			bCollectionBall.gameObject,
			iTween.Hash("islocal", true,"x",-10, "easetype","easeInOutBack","time",0.5f, "delay",0));
			
		iTween.MoveTo(
			bCollectionUpgrade.gameObject,
			iTween.Hash("islocal", true,"x",-10, "easetype","easeInOutBack","time",0.5f, "delay",0));
		
		iTween.MoveTo(
			headSelection.gameObject,
			iTween.Hash("islocal", true,"y",-10, "easetype","easeInOutCubic","time",0.5f,"delay",0));
			
		iTween.MoveTo(
			bCollectionPrevious.gameObject,
			iTween.Hash("islocal", true,"x",-10, "easetype","easeInOutBack","time",0.5f,"delay",0));
		iTween.MoveTo(
			bCollectionNext.gameObject,
			iTween.Hash("islocal", true,"x",10, "easetype","easeInOutBack","time",0.5f,"delay",0));
		
		iTween.MoveTo(
			tCollectionSelectionName.gameObject,
			iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.5f, "delay",0));
			
		iTween.MoveTo(
			tabCollectionUpgradeDetail.gameObject,
			iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.5f, "delay",0));
			
		iTween.MoveTo(
			tCollectionGold.gameObject,
			iTween.Hash("islocal", true,"y",10, "easetype","easeInOutCubic","time",0.5f, "delay",0));
			
		iTween.MoveTo(
			bCollectionBack.gameObject,
			iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.5f, "delay",0));
			
		hideCollectionBuy();
		
		bCollectionWall.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionHoop.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionBall.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionUpgrade.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		
		cooldownCanPress = 1.5f;
		
	}
	
	/// <summary>
	/// Shows the two buy buttons with the price. The left one is green if GlobalVar.moneyAll covers
	/// priceG and grey otherwise. The right one is blank until a confirmation. The price is saved
	/// for popupAskSure and buyMoney.
	/// </summary>
	public void showCollectionBuy(int priceG){
		bCollectionBuyG.collider.enabled = true;
		bCollectionBuyCash.collider.enabled = true;
		setPosAxis(bCollectionBuyG.transform,'x',-10,true);
		setPosAxis(bCollectionBuyCash.transform,'x',10,true);
		if(GlobalVar.moneyAll >= priceG){
			bCollectionBuyG.color = Color.green;
		}else{
			bCollectionBuyG.color = Color.grey;
		}
		bCollectionBuyCash.color = new Color(0,1,0.7f);
		bCollectionBuyG.text = "Buy\n"+priceG+" G";
		bCollectionBuyG.Commit();
		bCollectionBuyCash.text = "";
		bCollectionBuyCash.Commit();
		
		iTween.MoveTo(bCollectionBuyG.gameObject,iTween.Hash("islocal", true,"x",-1.65f, "easetype","easeInOutCubic","time",0.15f, "delay",0));
		iTween.MoveTo(bCollectionBuyCash.gameObject,iTween.Hash("islocal", true,"x",1.65f, "easetype","easeInOutCubic","time",0.15f, "delay",0));
		
		tmpPriceG = priceG;
	}
	
	/// <summary>
	/// Ends any confirmation and disables both buy colliders before sliding them off, so they
	/// cannot be tapped while hidden.
	/// </summary>
	public void hideCollectionBuy(){
		askSure = false;
		bCollectionBuyG.collider.enabled = false;
		bCollectionBuyCash.collider.enabled = false;
		iTween.MoveTo(bCollectionBuyG.gameObject,iTween.Hash("islocal", true,"x",-10,"easetype","easeInOutCubic","time",0.15f, "delay",0));
		iTween.MoveTo(bCollectionBuyCash.gameObject,iTween.Hash("islocal", true,"x",10,"easetype","easeInOutCubic","time",0.15f, "delay",0));
	}	
	
	/// <summary>
	/// Opens the wall tab: the name label shows the current scene's name, the chosen tab sticks out
	/// 0.2 units further than the others and turns teal, and the upgrade detail panel slides away.
	/// The 0.26 s lock just outlasts the 0.25 s tweens. activeHoop and activeBall follow the same
	/// pattern.
	/// </summary>
	private void activeWall(){
		setPosAxis(tCollectionSelectionName.transform,'x',10,true);
		tCollectionSelectionName.color = Color.white;
		tCollectionSelectionName.text = GlobalVar.wallName[style.sceneNum];
		tCollectionSelectionName.Commit();
		iTween.MoveTo(tCollectionSelectionName.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
		
		iTween.MoveTo(bCollectionWall.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.3f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionHoop.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionBall.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionUpgrade.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.44f, "easetype","easeInOutBack","time",0.25f, "delay", 0));
		
		bCollectionWall.renderer.material.color = new Color(0,0.6f,0.6f,0.7f);
		bCollectionHoop.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionBall.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionUpgrade.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		
		iTween.MoveTo(
			tabCollectionUpgradeDetail.gameObject,
			iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.5f, "delay",0));
		
		setPosAxis(bCollectionPrevious.transform,'x',-10,true);
		setPosAxis(bCollectionNext.transform,'x',10,true);
		
		iTween.MoveTo(bCollectionPrevious.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionNext.gameObject,iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		cooldownCanPress = 0.26f;
	}
	
	private void activeHoop(){
		setPosAxis(tCollectionSelectionName.transform,'x',10,true);
		tCollectionSelectionName.color = Color.white;
		tCollectionSelectionName.text = GlobalVar.hoopName[style.hoopNum];
		tCollectionSelectionName.Commit();
		iTween.MoveTo(tCollectionSelectionName.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
		
		iTween.MoveTo(bCollectionWall.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionHoop.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.3f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionBall.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionUpgrade.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.44f, "easetype","easeInOutBack","time",0.25f, "delay", 0));
		
		bCollectionWall.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionHoop.renderer.material.color = new Color(0,0.6f,0.6f,0.7f);
		bCollectionBall.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionUpgrade.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		
		iTween.MoveTo(
			tabCollectionUpgradeDetail.gameObject,
			iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.5f, "delay",0));
		
		setPosAxis(bCollectionPrevious.transform,'x',-10,true);
		setPosAxis(bCollectionNext.transform,'x',10,true);
		
		iTween.MoveTo(bCollectionPrevious.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionNext.gameObject,iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		cooldownCanPress = 0.26f;
	}
	
	private void activeBall(){
		setPosAxis(tCollectionSelectionName.transform,'x',10,true);
		tCollectionSelectionName.color = Color.white;
		tCollectionSelectionName.text = GlobalVar.ballName[style.ballNum];
		tCollectionSelectionName.Commit();
		iTween.MoveTo(tCollectionSelectionName.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
		
		iTween.MoveTo(bCollectionWall.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionHoop.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionBall.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.3f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionUpgrade.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.44f, "easetype","easeInOutBack","time",0.25f, "delay", 0));
		
		bCollectionWall.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionHoop.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionBall.renderer.material.color = new Color(0,0.6f,0.6f,0.7f);
		bCollectionUpgrade.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		
		iTween.MoveTo(
			tabCollectionUpgradeDetail.gameObject,
			iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.5f, "delay",0));
		
		setPosAxis(bCollectionPrevious.transform,'x',-10,true);
		setPosAxis(bCollectionNext.transform,'x',10,true);
		
		iTween.MoveTo(bCollectionPrevious.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionNext.gameObject,iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		cooldownCanPress = 0.26f;
	}
	
	/// <summary>
	/// The upgrade tab sets the label colour through setFontColorUpgrade, which also shows or hides
	/// the buy buttons. It then brings in the detail panel at world x 0.4 inside the right edge and
	/// the detail text at local x -0.64.
	/// </summary>
	private void activeUpgrade(){
		setPosAxis(tCollectionSelectionName.transform,'x',10,true);
		setFontColorUpgrade();
		tCollectionSelectionName.text = GlobalVar.upgradeName[upgradeActiveNum];
		tCollectionSelectionName.Commit();
		
		tCollectionTabUpgradeDetail.text = GlobalVar.upgradeDetail[upgradeActiveNum];
		tCollectionTabUpgradeDetail.Commit();
		
		iTween.MoveTo(tCollectionSelectionName.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
		
		iTween.MoveTo(bCollectionWall.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionHoop.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionBall.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT - 0.5f, "easetype","easeInOutBack","time",0.25f, "delay", 0));						
		// The upgrade tab normally sits 0.44 units inside the edge; when chosen it moves to 0.64.
		iTween.MoveTo(bCollectionUpgrade.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.64f, "easetype","easeInOutBack","time",0.25f, "delay", 0));
		
		bCollectionWall.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionHoop.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionBall.renderer.material.color = new Color(0.4f,0.4f,0.4f,0.7f);
		bCollectionUpgrade.renderer.material.color = new Color(0,0.6f,0.6f,0.7f);
		
		setPosAxis(tCollectionTabUpgradeDetail.transform,'x',10,true);
		iTween.MoveTo(
			tabCollectionUpgradeDetail.gameObject,
			iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.4f, "easetype","easeInOutCubic","time",0.5f, "delay",0));
		iTween.MoveTo(
			tCollectionTabUpgradeDetail.gameObject,
			iTween.Hash("islocal", true,"x",-0.64f, "easetype","easeInOutCubic","time",0.5f, "delay",0.05f));
		
		setPosAxis(bCollectionPrevious.transform,'x',-10,true);
		setPosAxis(bCollectionNext.transform,'x',10,true);
		
		iTween.MoveTo(bCollectionPrevious.gameObject,iTween.Hash("islocal", false,"x",PosX_LEFT + 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
		iTween.MoveTo(bCollectionNext.gameObject,iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.4f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		cooldownCanPress = 0.26f;
	}
	
	/// <summary>
	/// Steps the current collection choice forward (i = 1) or back and refreshes the label. Locked
	/// items show in grey.
	/// </summary>
	private void changeSelect(int i){
		tCollectionSelectionName.color = Color.white;
		if(collectionActive == 1){
			style.changeWall(i);
			// Each unlock string is indexed by the new choice and must be long enough for every
			// index the style can reach. '0' marks an item that is not owned.
			if(PlayerPrefs.GetString("shopSceneUnlock")[style.sceneNum] == '0'){
				tCollectionSelectionName.color = Color.grey;
			}
			tCollectionSelectionName.text = GlobalVar.wallName[style.sceneNum];
		}else if(collectionActive == 2){
			style.changeHoop(i);
			if(PlayerPrefs.GetString("shopHoopUnlock")[style.hoopNum] == '0'){
				tCollectionSelectionName.color = Color.grey;
			}
			tCollectionSelectionName.text = GlobalVar.hoopName[style.hoopNum];
		}else if(collectionActive == 3){
			style.changeBall(i);
			mainControl.ballFall();
			if(PlayerPrefs.GetString("shopBallUnlock")[style.ballNum] == '0'){
				tCollectionSelectionName.color = Color.grey;
			}
			tCollectionSelectionName.text = GlobalVar.ballName[style.ballNum];
		}else if(collectionActive == 4){
			// Upgrades wrap around the range 0 to 4. Next from 4 gives 0 and Previous from 0 gives
			// 4. The label gets a 0.05 nudge toward the side it moved to.
			if(i == 1){
				if(upgradeActiveNum < 4){
					upgradeActiveNum+=1;
				}else{
					upgradeActiveNum = 0;
				}
				setPosAxis(tCollectionSelectionName.transform,'x',0.05f,true);
			}else{
				if(upgradeActiveNum > 0){
					upgradeActiveNum -= 1;
				}else{
					upgradeActiveNum = 4;
				}
				setPosAxis(tCollectionSelectionName.transform,'x',-0.05f,true);
			}
			setFontColorUpgrade();
			setPosAxis(tCollectionTabUpgradeDetail.transform,'x',10,true);
			
			tCollectionSelectionName.text = GlobalVar.upgradeName[upgradeActiveNum];
			tCollectionTabUpgradeDetail.text = GlobalVar.upgradeDetail[upgradeActiveNum];
			iTween.MoveTo(tCollectionSelectionName.gameObject,iTween.Hash("islocal", true,"x",0, "easetype","easeInOutCubic","time",0.25f, "delay", 0));						
			iTween.MoveTo(tCollectionTabUpgradeDetail.gameObject,iTween.Hash("islocal", true,"x",-0.64f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
			tCollectionSelectionName.Commit();
			tCollectionTabUpgradeDetail.Commit();
		}
	}
	
	/// <summary>
	/// For the current upgrade, a PlayerPrefs flag other than 1 means not bought: the label turns
	/// grey and the buy buttons appear with that upgrade's price. A bought upgrade hides them.
	/// </summary>
	private void setFontColorUpgrade(){
		tCollectionSelectionName.color = Color.white;
		if(upgradeActiveNum == 0){
			if(PlayerPrefs.GetInt("upgradeHoopSpeed15") != 1){
				tCollectionSelectionName.color = Color.grey;
				showCollectionBuy(GlobalVar.upgradePriceG[upgradeActiveNum]);
			}else{
				hideCollectionBuy();
			}
		}else if(upgradeActiveNum == 1){
			if(PlayerPrefs.GetInt("upgradeHoopSpeed30") != 1){
				tCollectionSelectionName.color = Color.grey;
				showCollectionBuy(GlobalVar.upgradePriceG[upgradeActiveNum]);
			}else{
				hideCollectionBuy();
			}
		}else if(upgradeActiveNum == 2){
			if(PlayerPrefs.GetInt("upgradeHoopSpeed45") != 1){
				tCollectionSelectionName.color = Color.grey;
				showCollectionBuy(GlobalVar.upgradePriceG[upgradeActiveNum]);
			}else{
				hideCollectionBuy();
			}
		}else if(upgradeActiveNum == 3){
			if(PlayerPrefs.GetInt("upgradeArcadeOneShot") != 1){
				tCollectionSelectionName.color = Color.grey;
				showCollectionBuy(GlobalVar.upgradePriceG[upgradeActiveNum]);
			}else{
				hideCollectionBuy();
			}
		}else if(upgradeActiveNum == 4){
			if(PlayerPrefs.GetInt("upgradeArcadeTimeAttack") != 1){
				tCollectionSelectionName.color = Color.grey;
				showCollectionBuy(GlobalVar.upgradePriceG[upgradeActiveNum]);
			}else{
				hideCollectionBuy();
			}
		}
	}
	
	/// <summary>
	/// Parks the result panel and all its labels at x 10. The Retry button goes to x -10, so it
	/// enters from the left.
	/// </summary>
	private void initResult(){
		setPosAxis(resultWindowAll.transform,'x',10,true);
		
		setPosAxis(tsResultGameMode.transform,'x',10,true);
		setPosAxis(tsResultAccuracy.transform,'x',10,true);
		setPosAxis(tsResultBallShooted.transform,'x',10,true);
		setPosAxis(tsResultBallPoint.transform,'x',10,true);
		setPosAxis(tsResultBallPointWall.transform,'x',10,true);
		setPosAxis(tsResultHightScore.transform,'x',10,true);
		setPosAxis(tsResultYouScore.transform,'x',10,true);
		setPosAxis(tsResultMoney.transform,'x',10,true);
		
		setPosAxis(tvResultGameMode.transform,'x',10,true);
		setPosAxis(tvResultGameModeType.transform,'x',10,true);
		setPosAxis(tvResultBallShooted.transform,'x',10,true);
		setPosAxis(tvResultBallPoint.transform,'x',10,true);
		setPosAxis(tvResultBallPointWall.transform,'x',10,true);
		setPosAxis(tvResultHightScore.transform,'x',10,true);
		setPosAxis(tvResultYouScore.transform,'x',10,true);
		setPosAxis(tvResultMoneyGot.transform,'x',10,true);
		setPosAxis(tvResultMoneyAll.transform,'x',10,true);
		
		setPosAxis(bResultRetry.transform,'x',-10,true);
		setPosAxis(bResultExit.transform,'x',10,true);
	}
	
	
	/// <summary>
	/// Fills in and slides in the result panel with delays from 0.75 s to 2.4 s. The Retry and Exit
	/// buttons come last, after checkInternet finishes.
	/// </summary>
	public void showResultTab(){
		disableBoostMenu();
		
		smg.playSoundResult();
		
		iTween.MoveTo(resultWindowAll.gameObject, iTween.Hash("islocal", false,"x",PosX_RIGHT - 3.1f, "easetype","easeInOutBack","time",0.5f, "delay", 0.75f));
		
		iTween.MoveTo(tsResultGameMode.gameObject, iTween.Hash("islocal", true,"x",1.25f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.25f));
		
		// The mode labels are written only for arcade and challenge modes. For any other mode the
		// labels keep their previous text.
		if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot){
			tvResultGameMode.text = "ARCADE";
			tvResultGameMode.Commit();
			tvResultGameModeType.text = "One Shot";
			tvResultGameModeType.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack){
			tvResultGameMode.text = "ARCADE";
			tvResultGameMode.Commit();
			tvResultGameModeType.text = "Time Attack";
			tvResultGameModeType.Commit();
		}
		
		if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec){
			tvResultGameMode.text = "Challenge";
			tvResultGameMode.Commit();
			tvResultGameModeType.text = "30 sec.";
			tvResultGameModeType.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball){
			tvResultGameMode.text = "Challenge";
			tvResultGameMode.Commit();
			tvResultGameModeType.text = "50 ball";
			tvResultGameModeType.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec){
			tvResultGameMode.text = "Challenge";
			tvResultGameMode.Commit();
			tvResultGameModeType.text = "60 sec.";
			tvResultGameModeType.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball){
			tvResultGameMode.text = "Challenge";
			tvResultGameMode.Commit();
			tvResultGameModeType.text = "100 ball";
			tvResultGameModeType.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec){
			tvResultGameMode.text = "Challenge";
			tvResultGameMode.Commit();
			tvResultGameModeType.text = "120 sec.";
			tvResultGameModeType.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball){
			tvResultGameMode.text = "Challenge";
			tvResultGameMode.Commit();
			tvResultGameModeType.text = "200 ball";
			tvResultGameModeType.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall){
			tvResultGameMode.text = "Challenge";
			tvResultGameMode.Commit();
			tvResultGameModeType.text = "60 sec. hit\nWall & Ground";
			tvResultGameModeType.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall){
			tvResultGameMode.text = "Challenge";
			tvResultGameMode.Commit();
			tvResultGameModeType.text = "100 ball hit\nWall & Ground";
			tvResultGameModeType.Commit();
		}
		
		iTween.MoveTo(tvResultGameMode.gameObject, iTween.Hash("islocal", true,"x",1.25f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.35f));
		iTween.MoveTo(tvResultGameModeType.gameObject, iTween.Hash("islocal", true,"x",2.7f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.45f));
		
		iTween.MoveTo(tsResultAccuracy.gameObject, iTween.Hash("islocal", true,"x",1.25f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.55f));
		
		iTween.MoveTo(tsResultBallShooted.gameObject, iTween.Hash("islocal", true,"x",-0.35f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.65f));
		iTween.MoveTo(tsResultBallPoint.gameObject, iTween.Hash("islocal", true,"x",-0.35f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.65f));
		iTween.MoveTo(tsResultBallPointWall.gameObject, iTween.Hash("islocal", true,"x",-0.35f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.65f));
			tvResultBallShooted.text = ""+GlobalVar.ballShooted;
			tvResultBallShooted.Commit();
		iTween.MoveTo(tvResultBallShooted.gameObject, iTween.Hash("islocal", true,"x",2.75f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.7f));
			tvResultBallPoint.text = ""+GlobalVar.ballPoint;
			tvResultBallPoint.Commit();
		iTween.MoveTo(tvResultBallPoint.gameObject, iTween.Hash("islocal", true,"x",2.75f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.7f));
			tvResultBallPointWall.text = ""+GlobalVar.ballPointWall;
			tvResultBallPointWall.Commit();
		iTween.MoveTo(tvResultBallPointWall.gameObject, iTween.Hash("islocal", true,"x",2.75f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.7f));
		
		
		// The high score shown depends on the mode: each arcade mode has its own, while all
		// challenges share GlobalVar.highChallenge. The player's score below uses the same split.
		iTween.MoveTo(tsResultHightScore.gameObject, iTween.Hash("islocal", true,"x",1.25f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.8f));
		if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot){
			tvResultHightScore.text = ""+GlobalVar.highestInArcadeOneShot;
			tvResultHightScore.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack){
			tvResultHightScore.text = ""+GlobalVar.highestInArcadeTimeAttack;
			tvResultHightScore.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall){
			tvResultHightScore.text = ""+GlobalVar.highChallenge;
			tvResultHightScore.Commit();
		}
		iTween.MoveTo(tvResultHightScore.gameObject, iTween.Hash("islocal", true,"x",2.75f, "easetype","easeInOutCubic","time",0.25f, "delay", 1.9f));
		
		iTween.MoveTo(tsResultYouScore.gameObject, iTween.Hash("islocal", true,"x",1.25f, "easetype","easeInOutCubic","time",0.25f, "delay", 2));
		if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot){
			tvResultYouScore.text = ""+GlobalVar.playerInArcadeOneShot;
			tvResultYouScore.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack){
			tvResultYouScore.text = ""+GlobalVar.playerInArcadeTimeAttack;
			tvResultYouScore.Commit();
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec ||
				GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall){
			tvResultYouScore.text = ""+GlobalVar.playerChallenge;
			tvResultYouScore.Commit();
		}
		iTween.MoveTo(tvResultYouScore.gameObject, iTween.Hash("islocal", true,"x",2.75f, "easetype","easeInOutCubic","time",0.25f, "delay", 2.1f));
		
		iTween.MoveTo(tsResultMoney.gameObject, iTween.Hash("islocal", true,"x",1.25f, "easetype","easeInOutCubic","time",0.25f, "delay", 2.2f));
		
		// Shows the G earned this round and the new total.
		tvResultMoneyGot.text = "+"+GlobalVar.moneyGot;
		tvResultMoneyGot.Commit();
		iTween.MoveTo(tvResultMoneyGot.gameObject, iTween.Hash("islocal", true,"x",2.75f, "easetype","easeInOutCubic","time",0.25f, "delay", 2.3f));
			
		tvResultMoneyAll.text = "= "+GlobalVar.moneyAll+" G";
		tvResultMoneyAll.Commit();
		iTween.MoveTo(tvResultMoneyAll.gameObject, iTween.Hash("islocal", true,"x",2.75f, "easetype","easeInOutCubic","time",0.25f, "delay", 2.4f));
		
		//active real button		
		StartCoroutine(checkInternet());
	}
	
	public void hideResultTab(){
		iTween.MoveTo(resultWindowAll.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutBack","time",0.5f, "delay",0));
		
		iTween.MoveTo(tsResultGameMode.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		iTween.MoveTo(tvResultGameMode.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		iTween.MoveTo(tvResultGameModeType.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		iTween.MoveTo(tsResultAccuracy.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		iTween.MoveTo(tsResultBallShooted.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		iTween.MoveTo(tsResultBallPoint.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		iTween.MoveTo(tsResultBallPointWall.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		iTween.MoveTo(tvResultBallShooted.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		iTween.MoveTo(tvResultBallPoint.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		iTween.MoveTo(tvResultBallPointWall.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		iTween.MoveTo(tsResultHightScore.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		iTween.MoveTo(tvResultHightScore.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		iTween.MoveTo(tsResultYouScore.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		iTween.MoveTo(tvResultYouScore.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		iTween.MoveTo(tsResultMoney.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		iTween.MoveTo(tvResultMoneyGot.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		iTween.MoveTo(tvResultMoneyAll.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		iTween.MoveTo(bResultRetry.gameObject, iTween.Hash("islocal", true,"x",-10, "easetype","easeInOutBack","time",0.5f, "delay", 0));
		iTween.MoveTo(bResultExit.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutBack","time",0.5f, "delay", 0));
	}
	
	/// <summary>
	/// Replaces one coordinate of a Transform's local or world position and keeps the other two.
	/// axis must be 'x', 'y' or 'z'; any other character leaves the position unchanged and logs.
	/// </summary>
	void setPosAxis(Transform tf, char axis, float axisValue, bool isLocal){
		if(isLocal){
			if(axis == 'x'){
				tf.localPosition = new Vector3(axisValue,tf.localPosition.y,tf.localPosition.z);
			}else if(axis == 'y'){
				tf.localPosition = new Vector3(tf.localPosition.x,axisValue,tf.localPosition.z);
			}else if(axis == 'z'){
				tf.localPosition = new Vector3(tf.localPosition.x,tf.localPosition.y,axisValue);
			}else{
				Debug.Log("Wrong !!!");
			}
		}else{
			if(axis == 'x'){
				tf.position = new Vector3(axisValue,tf.position.y,tf.position.z);
			}else if(axis == 'y'){
				tf.position = new Vector3(tf.position.x,axisValue,tf.position.z);
			}else if(axis == 'z'){
				tf.position = new Vector3(tf.position.x,tf.position.y,axisValue);
			}else{
				Debug.Log("Wrong !!!");
			}
		}
	}
	
	
	/// <summary>
	/// Turns the buy buttons into "No." (left, red) and "Yes." (right, green), but only when
	/// GlobalVar.moneyAll covers tmpPriceG. Otherwise nothing changes and askSure stays false, so
	/// the purchase cannot go ahead.
	/// </summary>
	void popupAskSure(){
		if(GlobalVar.moneyAll >= tmpPriceG){
			askSure = true;
			bCollectionBuyG.collider.enabled = true;
			bCollectionBuyCash.collider.enabled = true;
			setPosAxis(bCollectionBuyG.transform,'x',-10,true);
			setPosAxis(bCollectionBuyCash.transform,'x',10,true);
			bCollectionBuyG.color = Color.red;
			bCollectionBuyCash.color = Color.green;
			bCollectionBuyG.text = "No.";
			bCollectionBuyG.Commit();
			bCollectionBuyCash.text = "Yes.";
			bCollectionBuyCash.Commit();
			iTween.MoveTo(bCollectionBuyG.gameObject,iTween.Hash("islocal", true,"x",-1.65f, "easetype","easeInOutCubic","time",0.15f, "delay",0));
			iTween.MoveTo(bCollectionBuyCash.gameObject,iTween.Hash("islocal", true,"x",1.65f, "easetype","easeInOutCubic","time",0.15f, "delay",0));
			
			
		}
	}
	
	/// <summary>
	/// Cancels the confirmation by hiding the buttons and then showing them again with the saved
	/// price.
	/// </summary>
	void removePopupAskSure(){
		askSure = false;
		hideCollectionBuy();
		showCollectionBuy(tmpPriceG);
	}
	
	/// <summary>
	/// Completes a confirmed purchase: it subtracts the saved price, records the item through
	/// letBuyIt, and saves. The label turns white to show the item is owned.
	/// </summary>
	void buyMoney(){
		GlobalVar.moneyAll-=tmpPriceG;
		
		letBuyIt();
		GlobalVar.savegame();
		
		hideCollectionBuy();
		tCollectionSelectionName.color = Color.white;
		tCollectionSelectionName.Commit();
	}
	
	/// <summary>
	/// Records ownership for the open tab. For walls, hoops and balls it sets the chosen index to
	/// '1' in the tab's unlock string and stores that index as the active one.
	/// </summary>
	void letBuyIt(){
		if(collectionActive == 1){
		char[] strFromFile = PlayerPrefs.GetString("shopSceneUnlock").ToCharArray();
		strFromFile[style.sceneNum] = '1';
		PlayerPrefs.SetString("shopSceneUnlock",new string(strFromFile));
		PlayerPrefs.SetInt("sceneActiveNumber",style.sceneNum);
		
		PlaytomicManager.ptm_BuyWall(style.sceneNum);
	}
	else if(collectionActive == 2){
		char[] strFromFile = PlayerPrefs.GetString("shopHoopUnlock").ToCharArray();
		strFromFile[style.hoopNum] = '1';
		PlayerPrefs.SetString("shopHoopUnlock",new string(strFromFile));
		PlayerPrefs.SetInt("hoopActiveNumber",style.hoopNum);
		
		PlaytomicManager.ptm_BuyHoop(style.hoopNum);
	}
	else if(collectionActive == 3){
		char[] strFromFile = PlayerPrefs.GetString("shopBallUnlock").ToCharArray();
		strFromFile[style.ballNum] = '1';
		PlayerPrefs.SetString("shopBallUnlock",new string(strFromFile));
		PlayerPrefs.SetInt("ballActiveNumber",style.ballNum);
		
		PlaytomicManager.ptm_BuyBall(style.ballNum);
	}
	else if(collectionActive == 4){
		// Hoop speed upgrades build on each other: buying index 2 also sets the flags for indices
		// 0 and 1.
		if(upgradeActiveNum == 0){
			PlayerPrefs.SetInt("upgradeHoopSpeed15",1);
		}else if(upgradeActiveNum == 1){
			PlayerPrefs.SetInt("upgradeHoopSpeed15",1);
			PlayerPrefs.SetInt("upgradeHoopSpeed30",1);
		}else if(upgradeActiveNum == 2){
			PlayerPrefs.SetInt("upgradeHoopSpeed15",1);
			PlayerPrefs.SetInt("upgradeHoopSpeed30",1);
			PlayerPrefs.SetInt("upgradeHoopSpeed45",1);
		}else if(upgradeActiveNum == 3){
			PlayerPrefs.SetInt("upgradeArcadeOneShot",1);
		}else if(upgradeActiveNum == 4){
			PlayerPrefs.SetInt("upgradeArcadeTimeAttack",1);
		}
		// After an upgrade, the game state is saved and reloaded, and the object named "MainHoop"
		// is told to call setInitNormal so the new settings take effect.
		PlaytomicManager.ptm_BuyUpgrade(upgradeActiveNum);
		GlobalVar.savegame();
		GlobalVar.loadgame();
		
		GameObject.Find("MainHoop").SendMessage("setInitNormal");
	}
		
	}
	
	/// <summary>
	/// Finds the More Games manager in the scene and sends it "Show". The cast requires such an
	/// object to exist.
	/// </summary>
	private void activeMoreGame(){
		((EVDAZAMoreGamesManager)FindObjectOfType(typeof(EVDAZAMoreGamesManager))).SendMessage("Show");
	}
	
	
	/// <summary>
	/// G added for each purchased pack: 1 adds 4,500, 2 adds 18,000, 3 adds 40,000 and 4 adds
	/// 100,000. Each is saved at once. Any other number adds nothing.
	/// </summary>
	void buyCash(int num_buy){
		if(num_buy == 1){
			GlobalVar.moneyAll += 4500;
			GlobalVar.savegame();
		}else if(num_buy == 2){
			GlobalVar.moneyAll += 18000;
			GlobalVar.savegame();
		}else if(num_buy == 3){
			GlobalVar.moneyAll += 40000;
			GlobalVar.savegame();
		}else if(num_buy == 4){
			GlobalVar.moneyAll += 100000;
			GlobalVar.savegame();
		}
	}
	
	/// <summary>
	/// Page 8 is the cash panel, opened from the boost panel; its back button returns to page 10.
	/// </summary>
	private void activeButtonBuyCash(){
		// Shows the cash panel at z 5 over the boost panel.
		GlobalVar.page = 8;
		cashAll.localPosition = new Vector3(0,0,5);
	}
	
	public void activeFacebookButton(){
		StartCoroutine(waitCapture());
	}
	
	/// <summary>
	/// Moves Retry and Exit off-screen, waits 0.5 s for them to leave, then sends "Share" to
	/// components on this GameObject. ShareFacebookFinished and ShareFacebookFailed bring the
	/// buttons back.
	/// </summary>
	IEnumerator waitCapture(){
		iTween.MoveTo(bResultRetry.gameObject, iTween.Hash("islocal", true,"x",-10, "easetype","easeInOutBack","time",0.25f, "delay", 0));
		iTween.MoveTo(bResultExit.gameObject, iTween.Hash("islocal", true,"x",10, "easetype","easeInOutBack","time",0.25f, "delay", 0));
		yield return new WaitForSeconds(0.5f);
		gameObject.SendMessage("Share");
		yield return new WaitForSeconds(0.1f);
	}
	
	private void ShareFacebookFinished(){
		iTween.MoveTo(bResultRetry.gameObject, iTween.Hash("islocal", false,"x",PosX_LEFT + 0.75f, "easetype","easeInOutBack","time",0.5f, "delay", 0));
		iTween.MoveTo(bResultExit.gameObject, iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.75f, "easetype","easeInOutBack","time",0.5f, "delay", 0));
	}
	
	private void ShareFacebookFailed(){
		iTween.MoveTo(bResultRetry.gameObject, iTween.Hash("islocal", false,"x",PosX_LEFT + 0.75f, "easetype","easeInOutBack","time",0.5f, "delay", 0));
		iTween.MoveTo(bResultExit.gameObject, iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.75f, "easetype","easeInOutBack","time",0.5f, "delay", 0));
	}

	
	void activeGameCenterButton(){
	}
	
	/// <summary>
	/// Brings back the result panel's Retry and Exit buttons after a test web request. After a
	/// successful request the code waits 2 s and then tweens with a 0.5 s delay; after an error it
	/// tweens with a 2.5 s delay. Either way the buttons start moving about 2.5 s after the request
	/// ends.
	/// </summary>
	IEnumerator checkInternet() {
    	string url = "https://www.google.co.th/";
    	WWW www = new WWW ( url );
    	yield return www;
    	Debug.Log(www.error);
		if (www.error == null){
			Debug.Log("Online");
			yield return new WaitForSeconds(1);
			
			yield return new WaitForSeconds(1);
			iTween.MoveTo(bResultRetry.gameObject, iTween.Hash("islocal", false,"x",PosX_LEFT + 0.75f, "easetype","easeInOutBack","time",0.5f, "delay", 0.5f));
			iTween.MoveTo(bResultExit.gameObject, iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.75f, "easetype","easeInOutBack","time",0.5f, "delay", 0.5f));
		}else{
			Debug.Log("Offline");
			iTween.MoveTo(bResultRetry.gameObject, iTween.Hash("islocal", false,"x",PosX_LEFT + 0.75f, "easetype","easeInOutBack","time",0.5f, "delay", 2.5f));
			iTween.MoveTo(bResultExit.gameObject, iTween.Hash("islocal", false,"x",PosX_RIGHT - 0.75f, "easetype","easeInOutBack","time",0.5f, "delay", 2.5f));
		}
	}

	
	////////////
	//boost menu
	
	void activeBoostMenu(){
		// Opens the boost panel on page 10: the backdrop moves to y 0, the gold label comes down,
		// and the panel slides to the middle of the screen, halfway between PosX_LEFT and
		// PosX_RIGHT.
		GlobalVar.page = 10;
		setPosAxis(bgBoost,'y',0,true);
		iTween.MoveTo(tCollectionGold.gameObject,iTween.Hash("islocal", true,"y",0.2f, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		setViewBoostMenu();
		
		iTween.MoveTo(boostAll.gameObject, iTween.Hash("islocal",false,"x",(PosX_RIGHT+PosX_LEFT)/2, "easetype","easeInOutBack","time",0.25f, "delay", 0));
		
		// The game is paused 0.25 s later, after the slide. The coroutine is started by name so
		// that deactiveBoostMenu can cancel it with StopCoroutine.
		StartCoroutine("waitBoostMenuPause");
		cooldownCanPress = 0.3f;
	}
	
	IEnumerator waitBoostMenuPause(){
		yield return new WaitForSeconds(0.25f);
		mainControl.PressPauseGame();
	}
	
	/// <summary>
	/// Closes the boost panel. The delayed pause is cancelled first, so a close within 0.25 s
	/// cannot pause the game afterwards. Play resumes on page 6 and the panel slides back to its
	/// tab position past the right edge.
	/// </summary>
	void deactiveBoostMenu(){
		GlobalVar.page = 6;
		StopCoroutine("waitBoostMenuPause");
		setPosAxis(bgBoost,'y',30,true);
		iTween.MoveTo(tCollectionGold.gameObject,iTween.Hash("islocal", true,"y",10, "easetype","easeInOutCubic","time",0.25f, "delay", 0));
		
		mainControl.PressPauseResume();
		
		iTween.MoveTo(boostAll.gameObject, iTween.Hash("islocal",false,"x",PosX_RIGHT + 2.425f, "easetype","easeInOutBack","time",0.25f, "delay", 0));
		
		cooldownCanPress = 0.3f;
	}
	
	/// <summary>
	/// Both coroutines call enableBoostMenu after t seconds. Only waitEnableBoostMenu is started in
	/// this class.
	/// </summary>
	IEnumerator waitActiveBoostMenu(float t){
		yield return new WaitForSeconds(t);
		enableBoostMenu();
	}
	
	IEnumerator waitEnableBoostMenu(float t){
		yield return new WaitForSeconds(t);
		enableBoostMenu();
	}
	
	/// <summary>
	/// The closed but reachable state: the panel rests 2.425 units past the right edge, where
	/// deactiveBoostMenu also returns it.
	/// </summary>
	void enableBoostMenu(){
		setPosAxis(bgBoost,'y',30,true);
		setPosAxis(boostAll,'x',PosX_RIGHT + 2.425f,false);
	}
	
	/// <summary>
	/// Moves the panel 100 units past the right edge, so it cannot be reached until enableBoostMenu
	/// runs.
	/// </summary>
	void disableBoostMenu(){
		setPosAxis(bgBoost,'y',30,true);
		setPosAxis(boostAll,'x',PosX_RIGHT + 100,false);
	}
	
	/// <summary>
	/// Sets the boost level and scales the hoop by 1 + 0.15 × level: level 0 gives 1, level 2 gives
	/// 1.3 and level 3 gives 1.45. Every level, including 0, re-applies the hoop's normal setup and
	/// refreshes the panel.
	/// </summary>
	void activeUseBoost(int num){
		currentBoostMode = num;
		
		if(num == 0){
			GlobalVar.loopScaleNormal = 1;
			hoopScript.setInitNormal();
		}else if(num == 1){
			GlobalVar.loopScaleNormal = 1.15f;
			hoopScript.setInitNormal();
		}else if(num == 2){
			GlobalVar.loopScaleNormal = 1.3f;
			hoopScript.setInitNormal();
		}else if(num == 3){
			GlobalVar.loopScaleNormal = 1.45f;
			hoopScript.setInitNormal();
		}
		
		setViewBoostMenu();
	}
	
	void setViewBoostMenu(){
		// Hides the buy options for levels already bought and marks the current one "In use!".
		// Level 0 shows all three prices, and level 2 hides the first two options and shows the
		// third price. Both arrays need at least three entries.
		if(currentBoostMode == 0){
			for(int i = 0; i < renBoostMenu.Length; i++){
				renBoostMenu[i].enabled = true;
			}
			textBoostMenuPrice[0].text = ""+GlobalVar.boostPriceG[0]+" G ";
			textBoostMenuPrice[1].text = ""+GlobalVar.boostPriceG[1]+" G ";
			textBoostMenuPrice[2].text = ""+GlobalVar.boostPriceG[2]+" G ";
		}else if(currentBoostMode == 1){
			for(int i = 0; i < renBoostMenu.Length; i++){
				renBoostMenu[i].enabled = true;
			}
			renBoostMenu[0].enabled = false;
			textBoostMenuPrice[0].text = "In use!";
			textBoostMenuPrice[1].text = ""+GlobalVar.boostPriceG[1]+" G ";
			textBoostMenuPrice[2].text = ""+GlobalVar.boostPriceG[2]+" G ";
		}else if(currentBoostMode == 2){
			renBoostMenu[0].enabled = false;
			renBoostMenu[1].enabled = false;
			renBoostMenu[2].enabled = true;
			textBoostMenuPrice[0].text = "";
			textBoostMenuPrice[1].text = "In use!";
			textBoostMenuPrice[2].text = ""+GlobalVar.boostPriceG[2]+" G ";
		}else if(currentBoostMode == 3){
			for(int i = 0; i < renBoostMenu.Length; i++){
				renBoostMenu[i].enabled = false;
			}
			textBoostMenuPrice[0].text = "";
			textBoostMenuPrice[1].text = "";
			textBoostMenuPrice[2].text = "In use!";
		}
		
		// The new texts only appear after Commit, so every price label is committed once here.
		for(int i = 0; i < textBoostMenuPrice.Length; i++){
			textBoostMenuPrice[i].Commit();
		}
	}
}
