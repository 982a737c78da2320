/*
 * Holds the game's shared state as static fields: the current mode, per-mode scores and timers,
 * upgrade-adjusted difficulty values, and fixed shop names and prices. Three static methods move
 * that state through PlayerPrefs. initGameFirst seeds every saved key once. loadgame copies saved
 * scores, money and bought upgrades into the fields. savegame writes scores and money back,
 * storing the challenge best only under the key for the mode in gamemode.
 */
using UnityEngine;

public class GlobalVar : MonoBehaviour {
    /// <summary>
    /// Set gamemode to the matching Challenge value before calling savegame, since that method
    /// picks the challenge score key from it.
    /// </summary>
    public enum GameMode{
        NotPlay	,
        TrainingStanding,
        TrainingBasicMoving ,
        TrainingAdvanceMoving,
        ArcadeOneShot ,
        ArcadeTimeAttack	,
        Challenge30sec	,
        Challenge50Ball,
        Challenge60sec	,
        Challenge100Ball,
        Challenge120sec	,
        Challenge200Ball,
        Challenge60secWall,
        Challenge100BallWall
    }
    public static int				page = 0 ;
    /// <summary>
    /// Starts as NotPlay, so a savegame call before any mode is chosen writes no challenge score.
    /// </summary>
    public static GameMode			gamemode = GameMode.NotPlay;
    //speed class
    public static float				hoopSpeedNormal = 1.0f ;
	public static float				loopScaleNormal = 1.0f ;
    //total var
    public static int ballShooted = 0 ;
    public static int ballPoint = 0 ;
    public static int ballPointWall = 0 ;
    public static int moneyGot = 0 ;
    public static int moneyAll = 0 ;
    //arcade one shot var
    public static int ballLiveInArcadeOneShotMAX		= 3	;
    public static int ballLiveInArcadeOneShot			= 0	;
    public static int highestInArcadeOneShot				= 0	;
    public static int playerInArcadeOneShot				= 0	;
    //arcade time attack var
    public static int timeInArcadeTimeAttackINIT			= 30	;
    /// <summary>
    /// loadgame replaces this with 40 when the upgradeArcadeTimeAttack flag is 1.
    /// </summary>
    public static int timeInArcadeTimeAttackBONUS		= 20	;
    public static int nextStageInArcadeTimeAttackVALUE	= 25	;
    public static float timeInArcadeTimeAttack			= 0f	;
    public static int highestInArcadeTimeAttack			= 0		;
    public static int playerInArcadeTimeAttack			= 0		;
	public static int nextInArcadeTimeAttack			= 0		;
    //extra challenge
    public static string challengeUnlock			= "x00000000" ;
    public static int indexChoidInMenuChallenge = 1 ;
    //value in challange level
    public static float timeInChallengeTime		= 0 ;
    public static int ballLiveInChallengeBall	= 0 ;
    /// <summary>
    /// savegame writes this one value under whichever challenge key matches gamemode, so it must
    /// hold the score of the current challenge when savegame runs.
    /// </summary>
    public static int highChallenge				= 0 ;
    public static int playerChallenge			= 0 ;
    //name shop
    public static string[] wallName		= new string[]{"Basic Wall","Hands Up !","Monkey King","Zombie Land", "Kraken World", "Scorpion King", "Crocodile Jet"} ;
    public static string[] hoopName		= new string[]{"Basic Hoop","Grey/Yellow","Red/White","Basketball","Foursome","Rivals","FIFA","NBA","ATP","INSANITY","INSANITY PLUS","Superstar","Arts in Heart","Catch !","Red Bull Gesture","FITA target","Casino Royale","Dartboard","Dragon","Like !","Assassination Target"} ;
    public static string[] ballName		= new string[]{"Basic Ball","Classic Black/White" , "Grey Pattern/Red Line" , "Grey/Red Crossover" , "Blue/Yellow Crossover" , "Beach Ball" , "Chromatics" , "Dalmatians" , "American Football" , "Baseball" , "Softball" , "Tennis" , "8 Ball" , "Weekdays" , "Blue Pirate Monster" , "Red Pirate Monster" ,
        "Purple pirate Monster" , "Sailor Penguin" , "Sailor Penguin 2" , "Captain Penguin" , "Santa Hat Seal" , "Strawhat Panda" , "Star Spangled Banner" , "God Save The Queen" , "Deutschlandlied" , "La Marseillaise" , "Il Canto degli Italiani" , "Brabanconne" ,
        "Jugoslavija" , "Molitva russkikh" , "Maamme" , "Du gamla, Du fria" , "Der er et yndigt land" , "Swiss Psalm" , "Hymn to Liberty" , "Siam" , "Kimigayo" , "Aegukka / Aegukga" , "Zhongguo Guoge" , "March Of The Volunteers" , "San Min Chu-i" , "Waltzing Matilda" ,
        "Majulah Singapura" , "Hino Nacional Brasileiro" , "In Unity And Freedom" , "A Mari Usque Ad Mare" , "Marcha Real" , "A Portuguesa" , "Where Is My Home ?" , "Independence March" , "Army March"} ;
    public static string[] upgradeName		= new string[]{"Hoop Slow Lv.1" , "Hoop Slow Lv.2" , "Hoop Slow Lv.3","More Life","More Time"} ;
    public static string[] upgradeDetail	= new string[]{"Hoop Speed\nDecrease 15%\nFrom Normal","Hoop Speed\nDecrease 30%\nFrom Normal","Hoop Speed\nDecrease 45%\nFrom Normal","Arcade Mode\nOne Shot\nLife+1","Arcade Mode\nTime Attack\nBonusTime+10"} ;
    //price shop
    public static int[] wallPriceG		= new int[]{0,5000,15000,20000,20000,40000,40000} ;
    public static int[] hoopPriceG		= new int[]{0,3500,3500,3500,3500,3500,7500,7500,7500,7500,7500,10000,12000,18000,15000,10000,10000,10000,20000,25000,30000} ;
    public static int[] ballPriceG		= new int[]{0,1500,1500,1500,1500,1500,1500,4000,4000,4000,4000,4000,4000,4000,2500,2500,2500,2500,
                        2500,2500,2500,2500,3500,3500,3500,3500,3500,3500,3500,3500,3500,3500,3500,3500,3500,
                        3500,3500,3500,3500,3500,3500,3500,3500,3500,3500,3500,3500,3500,3500,3500,3500} ;
    /// <summary>
    /// Lines up index for index with upgradeName and upgradeDetail, five entries each.
    /// </summary>
    public static int[] upgradePriceG	= new int[]{4500,18000,35000,40000,50000} ;
    public static int[] boostPriceG		= new int[]{500,1200,2000} ;
	//other function
    //first time
    public static void				initGameFirst(){
        // PlayerPrefs.GetInt returns 0 for a missing key, so this block runs on a fresh install
        // and then never again once the flag is 1.
        if(PlayerPrefs.GetInt("isInitFirst") != 1){
            PlayerPrefs.SetInt("isInitFirst",1) ;
            PlayerPrefs.SetInt("scoreHighArcadeOneShot",0) ;
            PlayerPrefs.SetInt("scoreHighArcadeTimeAttack",0) ;
            PlayerPrefs.SetString("unlockChallenge","x00000000") ;
            PlayerPrefs.SetInt("scoreHighChallenge30sec",0) ;
            PlayerPrefs.SetInt("scoreHighChallenge50Ball",0) ;
            PlayerPrefs.SetInt("scoreHighChallenge60sec",0) ;
            PlayerPrefs.SetInt("scoreHighChallenge100Ball",0) ;
            PlayerPrefs.SetInt("scoreHighChallenge120sec",0) ;
            PlayerPrefs.SetInt("scoreHighChallenge200Ball",0) ;
            PlayerPrefs.SetInt("scoreHighChallenge60secWall",0) ;
            PlayerPrefs.SetInt("scoreHighChallenge100BallWall",0) ;
            // A new player starts with 1000 money; loadgame reads this into moneyAll.
            PlayerPrefs.SetInt("money",1000) ;
            PlayerPrefs.SetInt("ballActiveNumber",0) ;
            PlayerPrefs.SetInt("sceneActiveNumber",0) ;
            PlayerPrefs.SetInt("hoopActiveNumber",0) ;
            // The three shop unlock strings are stored here only; the methods shown neither read
            // nor parse them.
            PlayerPrefs.SetString("shopBallUnlock","100000000000000000000000000000000000000000000000000") ;
            PlayerPrefs.SetString("shopSceneUnlock","1000000") ;
            PlayerPrefs.SetString("shopHoopUnlock","100000000000000000000") ;
            // All upgrade flags start at 0, so loadgame leaves hoopSpeedNormal, loopScaleNormal
            // and the arcade limits unchanged until a flag is set to 1.
            PlayerPrefs.SetInt("upgradeLoopScale10",0) ;
            PlayerPrefs.SetInt("upgradeLoopScale20",0) ;
            PlayerPrefs.SetInt("upgradeLoopScale30",0) ;
            PlayerPrefs.SetInt("upgradeHoopSpeed15",0) ;
            PlayerPrefs.SetInt("upgradeHoopSpeed30",0) ;
            PlayerPrefs.SetInt("upgradeHoopSpeed45",0) ;
            PlayerPrefs.SetInt("upgradeArcadeOneShot",0) ;
            PlayerPrefs.SetInt("upgradeArcadeTimeAttack",0) ;
        }
    }
    public static void				savegame(){
        // Both arcade bests are written on every call, whatever the current mode, so these fields
        // must already hold the right values.
        PlayerPrefs.SetInt("scoreHighArcadeOneShot",highestInArcadeOneShot) ;
        PlayerPrefs.SetInt("scoreHighArcadeTimeAttack",highestInArcadeTimeAttack) ;
        PlayerPrefs.SetString("unlockChallenge",challengeUnlock) ;
        // Only one challenge key is written per call. In arcade, training or NotPlay modes no
        // branch matches and challenge scores are left as they are.
        if(gamemode == GameMode.Challenge30sec){
            PlayerPrefs.SetInt("scoreHighChallenge30sec",highChallenge) ;
        }else if(gamemode == GameMode.Challenge50Ball){
            PlayerPrefs.SetInt("scoreHighChallenge50Ball",highChallenge) ;
        }else if(gamemode == GameMode.Challenge60sec){
            PlayerPrefs.SetInt("scoreHighChallenge60sec",highChallenge) ;
        }else if(gamemode == GameMode.Challenge100Ball){
            PlayerPrefs.SetInt("scoreHighChallenge100Ball",highChallenge) ;
        }else if(gamemode == GameMode.Challenge120sec){
            PlayerPrefs.SetInt("scoreHighChallenge120sec",highChallenge) ;
        }else if(gamemode == GameMode.Challenge200Ball){
            PlayerPrefs.SetInt("scoreHighChallenge200Ball",highChallenge) ;
        }else if(gamemode == GameMode.Challenge60secWall){
            PlayerPrefs.SetInt("scoreHighChallenge60secWall",highChallenge) ;
        }else if(gamemode == GameMode.Challenge100BallWall){
            PlayerPrefs.SetInt("scoreHighChallenge100BallWall",highChallenge) ;
        }
        // moneyAll is the running total that gets saved; moneyGot is not written here.
        PlayerPrefs.SetInt("money",moneyAll) ;
		// Reads back the string just stored, so the field ends equal to the saved value.
		challengeUnlock = PlayerPrefs.GetString("unlockChallenge");
    }
    public static void				loadgame(){
        highestInArcadeOneShot = PlayerPrefs.GetInt("scoreHighArcadeOneShot") ;
        highestInArcadeTimeAttack = PlayerPrefs.GetInt("scoreHighArcadeTimeAttack") ;
        challengeUnlock = PlayerPrefs.GetString("unlockChallenge") ;
        moneyAll = PlayerPrefs.GetInt("money"); 
		// Flags are tested from the largest upgrade down, so the best one bought wins. For
		// example, with flags 10 and 20 both set to 1, the scale becomes 1.2.
		if(PlayerPrefs.GetInt("upgradeLoopScale30") == 1){
			loopScaleNormal = 1.3f;		
		}
		else if(PlayerPrefs.GetInt("upgradeLoopScale20") == 1){
			loopScaleNormal = 1.2f;		
		}
		else if(PlayerPrefs.GetInt("upgradeLoopScale10") == 1){
			loopScaleNormal = 1.1f;		
		}
		// Speed factors 0.85, 0.7 and 0.55 are the 15, 30 and 45 percent cuts from 1.0. The
		// highest level bought takes priority here as well.
		if(PlayerPrefs.GetInt("upgradeHoopSpeed45") == 1){
			hoopSpeedNormal = 0.55f;		
		}
		else if(PlayerPrefs.GetInt("upgradeHoopSpeed30") == 1){
			hoopSpeedNormal = 0.7f;		
		}
		else if(PlayerPrefs.GetInt("upgradeHoopSpeed15") == 1){
			hoopSpeedNormal = 0.85f;		
		}
        // Sets the one-shot life limit to 4, one more than the default of 3.
        if(PlayerPrefs.GetInt("upgradeArcadeOneShot") == 1){
            ballLiveInArcadeOneShotMAX = 4 ;
            print("xxx" + Time.time.ToString());
        }
        if(PlayerPrefs.GetInt("upgradeArcadeTimeAttack") == 1){
            // Sets the time-attack bonus to 40, twenty more than the default of 20.
            timeInArcadeTimeAttackBONUS = 40 ;
        }
    }
    
}
