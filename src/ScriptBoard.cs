/*
 * Drives an in-game scoreboard that slides into place when a round starts, shows only the text
 * group for the current GlobalVar.gamemode, and rewrites those texts every frame. A startgame
 * method must run after the game mode is set: it calls textSetMode to pick the visible group,
 * resets that mode's counters, then tweens the board with ActiveBoard. During play, shootBall and
 * addScore update the counters. Training counters are kept in private fields and the others in
 * GlobalVar, and Update copies them to the tk2d text meshes. exitGame tweens the board away.
 */
using UnityEngine;

public class ScriptBoard : MonoBehaviour {
	
	/// <summary>
	/// Cached transform and its starting position; only Start reads or moves them.
	/// </summary>
	Transform iTransform;
	Vector3 tmpPos;
	
	public ScriptControl mainControl;
	
	/// <summary>
	/// Each *All array holds the renderers of one mode's text group. textSetMode enables one array
	/// and disables the other four, so a renderer listed in two arrays ends in whatever state the
	/// last loop gives it.
	/// </summary>
	public Renderer[] trainingAll  ;
	public tk2dTextMesh trainingAcc;
	public tk2dTextMesh trainingScore;
	public tk2dTextMesh trainingBall;
	
	public Renderer[] arcadeOneShotAll  ;
	public tk2dTextMesh arcadeOneShotLive;
	public tk2dTextMesh arcadeOneShotHigh;
	public tk2dTextMesh arcadeOneShotPlayer;
	
	public Renderer[] arcadeTimeAttackAll  ;
	public tk2dTextMesh arcadeTimeAttackTime;
	public tk2dTextMesh arcadeTimeAttackHigh;
	public tk2dTextMesh arcadeTimeAttackPlayer;	
	public tk2dTextMesh arcadeTimeAttackNext;
	
	public Renderer[] challengeBallAll ;
	public tk2dTextMesh challengeBallLive;
	public tk2dTextMesh challengeBallHigh;
	public tk2dTextMesh challengeBallPlayer;
	
	public Renderer[] challengeTimeAll  ;
	public tk2dTextMesh challengeTimeTime;
	public tk2dTextMesh challengeTimeHigh;
	public tk2dTextMesh challengeTimePlayer;
	
	/// <summary>
	/// Training totals are kept here rather than in GlobalVar: points, shots taken and shots that
	/// scored. Update derives the accuracy percentage from the last two.
	/// </summary>
	private int scoreInTraining = 0;
	private int shootballInTraining = 0;
	private int ballScoreInTraining = 0;
	
	void Start () {
	
		iTransform = transform ;
		tmpPos = iTransform.position;
		
		// Raises the board 4 units above where it was placed in the scene; ActiveBoard later
		// tweens it to y 5.4.
		iTransform.position = tmpPos+(Vector3.up*4);
	}
	
	/// <summary>
	/// Restores full lives and a zero score. The high score is neither reset nor loaded here;
	/// Update shows GlobalVar.highestInArcadeOneShot as it stands.
	/// </summary>
	public void startgameArcadeOneShot(){
		
		textSetMode();
		
		GlobalVar.ballLiveInArcadeOneShot = GlobalVar.ballLiveInArcadeOneShotMAX;
		GlobalVar.playerInArcadeOneShot = 0;

		
		ActiveBoard();
	}
	
	/// <summary>
	/// Time, score and the next-stage threshold all restart from GlobalVar's initial values.
	/// </summary>
	public void startgameArcadeTimeAttack(){
		
		textSetMode();
		
		GlobalVar.timeInArcadeTimeAttack = GlobalVar.timeInArcadeTimeAttackINIT;
		GlobalVar.playerInArcadeTimeAttack = 0;
		GlobalVar.nextInArcadeTimeAttack = GlobalVar.nextStageInArcadeTimeAttackVALUE;
		
		ActiveBoard();
	}
	
	public void startgameTraining(){
		
		textSetMode();
		
		// Clearing the shot count makes Update show "0%" until the first shot.
		scoreInTraining = 0;
		shootballInTraining = 0;
		ballScoreInTraining = 0;

		ActiveBoard();
	}
	
	public void startgameChallenge(){
		
		textSetMode();
		
		// Each challenge mode sets either a countdown in seconds or a ball allowance, loads that
		// mode's own best score from a separate PlayerPrefs key (0 if the key was never saved),
		// and zeroes the player's score. A mode outside these eight keeps the previous GlobalVar
		// values, but the board still slides in.
		if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec){
			
			GlobalVar.timeInChallengeTime = 30;
			GlobalVar.highChallenge = PlayerPrefs.GetInt("scoreHighChallenge30sec");
			GlobalVar.playerChallenge = 0;
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball){
			
			GlobalVar.ballLiveInChallengeBall = 50;
			
			GlobalVar.highChallenge = PlayerPrefs.GetInt("scoreHighChallenge50Ball");
			GlobalVar.playerChallenge = 0;
			
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec){
			
			GlobalVar.timeInChallengeTime = 60;
			GlobalVar.highChallenge = PlayerPrefs.GetInt("scoreHighChallenge60sec");
			GlobalVar.playerChallenge = 0;
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball){
			
			GlobalVar.ballLiveInChallengeBall = 100;
			
			GlobalVar.highChallenge = PlayerPrefs.GetInt("scoreHighChallenge100Ball");
			GlobalVar.playerChallenge = 0;
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec){
			
			GlobalVar.timeInChallengeTime = 120;
			GlobalVar.highChallenge = PlayerPrefs.GetInt("scoreHighChallenge120sec");
			GlobalVar.playerChallenge = 0;
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball){
			
			GlobalVar.ballLiveInChallengeBall = 200;
			
			GlobalVar.highChallenge = PlayerPrefs.GetInt("scoreHighChallenge200Ball");
			GlobalVar.playerChallenge = 0;
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall){
			
			GlobalVar.timeInChallengeTime = 60;
			GlobalVar.highChallenge = PlayerPrefs.GetInt("scoreHighChallenge60secWall");
			GlobalVar.playerChallenge = 0;
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall){
			
			GlobalVar.ballLiveInChallengeBall = 100;
			
			GlobalVar.highChallenge = PlayerPrefs.GetInt("scoreHighChallenge100BallWall");
			GlobalVar.playerChallenge = 0;
		}
		
		ActiveBoard();
	}
	public void exitGame(){
		// Only moves the board away; counters and visible groups stay as they are until the next
		// startgame call.
		DeactiveBoard();
	}
	
	/// <summary>
	/// Runs every frame and rewrites only the active mode's texts; hidden groups are left
	/// untouched. Each block ends with Commit calls so the new text and colour reach the meshes.
	/// </summary>
	void Update(){
		
		
		if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot){
			
			// Lives are drawn as one X per remaining ball, from 4 down to none. A value above 4 or
			// below 0 matches no branch and leaves the previous text in place.
			if(GlobalVar.ballLiveInArcadeOneShot == 4){
				
				arcadeOneShotLive.text = "XXXX";
				
			}else if(GlobalVar.ballLiveInArcadeOneShot == 3){
				
				arcadeOneShotLive.text = "XXX";
				
			}else if(GlobalVar.ballLiveInArcadeOneShot == 2){
				
				arcadeOneShotLive.text = "XX";
				
			}else if(GlobalVar.ballLiveInArcadeOneShot == 1){
				
				arcadeOneShotLive.text = "X";
				
			}else if(GlobalVar.ballLiveInArcadeOneShot == 0){
				
				arcadeOneShotLive.text = string.Empty ;
			}
			
			arcadeOneShotHigh.text = GlobalVar.highestInArcadeOneShot.ToString() ;
			
			arcadeOneShotPlayer.text = GlobalVar.playerInArcadeOneShot.ToString() ;
			
			arcadeOneShotHigh.Commit();
			arcadeOneShotLive.Commit();
			arcadeOneShotPlayer .Commit();
			
			
			
		}
		
		
		if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack ){
			
			
			// Time is truncated, not rounded, so 5.9 seconds shows as 5. Below 6 the number turns
			// red: 5.99 is red and 6.0 is green.
			arcadeTimeAttackTime.text = ((int)GlobalVar.timeInArcadeTimeAttack).ToString();
			
			if(GlobalVar.timeInArcadeTimeAttack < 6){
				arcadeTimeAttackTime.color = Color.red;	
			}else{
				arcadeTimeAttackTime.color =  Color.green;	
			}
			
			arcadeTimeAttackHigh.text = GlobalVar.highestInArcadeTimeAttack.ToString() ;
			
			arcadeTimeAttackPlayer.text  = GlobalVar.playerInArcadeTimeAttack.ToString() ;
			
			arcadeTimeAttackNext.text = GlobalVar.nextInArcadeTimeAttack.ToString ();
			
			arcadeTimeAttackTime.Commit();
			arcadeTimeAttackHigh.Commit();
			arcadeTimeAttackPlayer .Commit();
			arcadeTimeAttackNext.Commit();
			
		} else if(GlobalVar.gamemode == GlobalVar.GameMode.TrainingStanding || GlobalVar.gamemode == GlobalVar.GameMode.TrainingBasicMoving || GlobalVar.gamemode == GlobalVar.GameMode.TrainingAdvanceMoving){
			
			if(shootballInTraining != 0){
				// Integer percentage of scored shots, truncated: 3 scored of 4 shot gives 300/4 =
				// 75%, and 2 of 3 gives 66%. The zero check avoids dividing by zero before the
				// first shot.
				trainingAcc.text =     ((ballScoreInTraining*100)/shootballInTraining).ToString() + "%" ;
			}else{
				trainingAcc.text = "0%" ;
			}
			
			
			trainingScore.text  = scoreInTraining.ToString() ;
			
			trainingBall.text = shootballInTraining.ToString();
			
			trainingAcc.Commit();
			trainingScore.Commit();
			trainingBall.Commit();
			
		} else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball || GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball || GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball || GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall){
			
		
			
			// The ball allowance counts down through shootBall. In these modes playerChallenge
			// counts baskets, not points.
			challengeBallLive.text = GlobalVar.ballLiveInChallengeBall.ToString();
			
			challengeBallHigh.text = GlobalVar.highChallenge.ToString();
			
			challengeBallPlayer.text = GlobalVar.playerChallenge.ToString();
			
			challengeBallLive.Commit();
			challengeBallHigh.Commit();
			challengeBallPlayer.Commit();
			
			
			
			
		} else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec || GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec || GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec || GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall){
			
			// Uses the same red-below-6 rule as time attack; colour and text are both applied by
			// the Commit calls below.
			if(GlobalVar.timeInChallengeTime < 6){
				challengeTimeTime.color = Color.red;	
			}else{
				challengeTimeTime.color =  Color.green;	
			}
			challengeTimeTime.text = ((int)GlobalVar.timeInChallengeTime).ToString();
			
			challengeTimeHigh.text = GlobalVar.highChallenge.ToString();
			
			challengeTimePlayer.text  = GlobalVar.playerChallenge.ToString();
			
			
			
			challengeTimeTime.Commit();
			challengeTimeHigh.Commit();
			challengeTimePlayer .Commit();
		}	
		
	}
	
	/// <summary>
	/// Credits one made shot worth s points according to the current mode. Point modes add s,
	/// ball-count challenges add 1 per basket, and ArcadeOneShot adds nothing here but hands over
	/// to mainControl.arcadeOneShotNextStage. A mode not listed changes nothing.
	/// </summary>
	public void addScore(int s){
		
		if(GlobalVar.gamemode == GlobalVar.GameMode.TrainingStanding || GlobalVar.gamemode == GlobalVar.GameMode.TrainingBasicMoving || GlobalVar.gamemode == GlobalVar.GameMode.TrainingAdvanceMoving){
			scoreInTraining += s;
			ballScoreInTraining ++;
			
			mainControl.showTextShot(s);
			
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot){
			
			mainControl.arcadeOneShotNextStage();
			
			
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack ){
			
			GlobalVar.playerInArcadeTimeAttack += s;
			
			mainControl.showTextShot(s);
			
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec || GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec || GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec){
			
			GlobalVar.playerChallenge += s;
			
			mainControl.showTextShot(s);
			
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball || GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball || GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball){
			
			GlobalVar.playerChallenge += 1;
			
			mainControl.showTextShot(s);
			
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall){
			
			// Wall challenges count only shots worth 3 or more. s = 2 adds nothing and shows no
			// text, while s = 3 adds 3 points.
			if(s >= 3){
				
				GlobalVar.playerChallenge += s;
				mainControl.showTextShot(s);
			}
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall){
			
			// Uses the same threshold, but a qualifying shot adds 1 to the basket count: s = 4
			// still adds only 1.
			if(s >= 3){
				GlobalVar.playerChallenge += 1;
				mainControl.showTextShot(s);
			}
			
		}
	}
	
	/// <summary>
	/// Records an attempt whatever its result. Training counts it for the accuracy ratio, while
	/// ArcadeOneShot and the ball challenges spend one ball with a floor of 0. Time attack and the
	/// timed challenges have no branch, so shots there change no counter.
	/// </summary>
	public void shootBall(){
		if(GlobalVar.gamemode == GlobalVar.GameMode.TrainingStanding || GlobalVar.gamemode == GlobalVar.GameMode.TrainingBasicMoving || GlobalVar.gamemode == GlobalVar.GameMode.TrainingAdvanceMoving){
			shootballInTraining ++;
			
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot){
			
			if(GlobalVar.ballLiveInArcadeOneShot > 0){
				GlobalVar.ballLiveInArcadeOneShot -- ;
			}
			
		}else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball || GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball || GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball || GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall){
			
			if(GlobalVar.ballLiveInChallengeBall > 0){
				GlobalVar.ballLiveInChallengeBall -- ;
			}
			
		}
	}
	
	/// <summary>
	/// Training covers three game modes and each challenge group covers four. For a mode outside
	/// every branch no renderer changes, so whatever was visible stays visible.
	/// </summary>
	void textSetMode(){
		
		if(GlobalVar.gamemode == GlobalVar.GameMode.TrainingStanding || GlobalVar.gamemode == GlobalVar.GameMode.TrainingBasicMoving || GlobalVar.gamemode == GlobalVar.GameMode.TrainingAdvanceMoving){
			
			foreach(Renderer re in trainingAll ){
				re.renderer.enabled = true;
			}
			
			foreach(Renderer re in arcadeOneShotAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in arcadeTimeAttackAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in challengeBallAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in challengeTimeAll ){
				re.renderer.enabled = false;
			}
			
			
		} else  if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeOneShot){
			
			foreach(Renderer re in arcadeOneShotAll ){
				re.renderer.enabled = true;
			}
			
			foreach(Renderer re in trainingAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in arcadeTimeAttackAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in challengeBallAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in challengeTimeAll ){
				re.renderer.enabled = false;
			}
			
			
		} else if(GlobalVar.gamemode == GlobalVar.GameMode.ArcadeTimeAttack ){
			
			foreach(Renderer re in arcadeTimeAttackAll ){
				re.renderer.enabled = true;
			}
			
			foreach(Renderer re in trainingAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in arcadeOneShotAll ){
				re.renderer.enabled = false;
			}
			
			
			foreach(Renderer re in challengeBallAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in challengeTimeAll ){
				re.renderer.enabled = false;
			}
			
			
			
		} else if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge50Ball || GlobalVar.gamemode == GlobalVar.GameMode.Challenge100Ball || GlobalVar.gamemode == GlobalVar.GameMode.Challenge200Ball || GlobalVar.gamemode == GlobalVar.GameMode.Challenge100BallWall){
			
			
			foreach(Renderer re in challengeBallAll ){
				re.renderer.enabled = true;
			}
			
			foreach(Renderer re in trainingAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in arcadeOneShotAll ){
				re.renderer.enabled = false;
			}
			
			
			foreach(Renderer re in arcadeTimeAttackAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in challengeTimeAll ){
				re.renderer.enabled = false;
			}
			
		} else	if(GlobalVar.gamemode == GlobalVar.GameMode.Challenge30sec || GlobalVar.gamemode == GlobalVar.GameMode.Challenge60sec || GlobalVar.gamemode == GlobalVar.GameMode.Challenge120sec || GlobalVar.gamemode == GlobalVar.GameMode.Challenge60secWall){
			
			
			foreach(Renderer re in challengeTimeAll ){
				re.renderer.enabled = true;
			}
			
			foreach(Renderer re in trainingAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in arcadeOneShotAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in arcadeTimeAttackAll ){
				re.renderer.enabled = false;
			}
			
			foreach(Renderer re in challengeBallAll ){
				re.renderer.enabled = false;
			}
			
			
		} 
		
	}
	
	
	void ActiveBoard() {
		// Only the y position is tweened. Both this and moveDown target y 5.4 over 2 seconds with
		// cubic ease-out, moveUp raises the board to 6.7, and DeactiveBoard sends it to y 10 over
		// 2.5 seconds.
		iTween.MoveTo(gameObject,iTween.Hash("y",5.4f,"easetype",iTween.EaseType.easeOutCubic,"time",2f));
	}
	void DeactiveBoard() {
		iTween.MoveTo(gameObject,iTween.Hash("y",10,"easetype",iTween.EaseType.easeOutCubic,"time",2.5f));
	}
	
	public void moveUp() {
		iTween.MoveTo(gameObject,iTween.Hash("y",6.7f,"easetype",iTween.EaseType.easeOutCubic,"time",2f));
	}
	public void moveDown() {
		iTween.MoveTo(gameObject,iTween.Hash("y",5.4f,"easetype",iTween.EaseType.easeOutCubic,"time",2f));
	}
}
