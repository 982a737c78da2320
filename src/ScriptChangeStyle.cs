/*
 * Lets the player browse textures for the scene, hoop and ball by swapping the mainTexture of a
 * shared material, so every renderer using that material changes. Each setter checks a PlayerPrefs
 * unlock string, where the character at the chosen index is '1' for an owned item. An owned choice
 * is saved as the active index and hides the GUI's buy prompt. A locked choice is still previewed,
 * with its price shown. Start restores the saved choices through initStyle.
 */
using UnityEngine;

public class ScriptChangeStyle : MonoBehaviour {
	public Material mScene;
	public Texture[] tScene;
	
	public Renderer[] hoopModelAnimate;
	public Renderer[] hoopModel;
	public Collider[] hoopCollider;
	public Material mHoop;
	public Texture[] tHoop;
	
	public Material mBall;
	public Texture[] tBall;
	
	public Renderer bgChangeWallRenderer ;
	
	public int ballNum,sceneNum,hoopNum;
	
	
	public ScriptGUIControl gui ;
	
	void Start () {
		initStyle();
		
		bgChangeWallRenderer.enabled = false;
		bgChangeWallRenderer.material.color =Color.clear ;
		
	}
	
	void Update () {
		// Keyboard shortcuts step the ball without wrapping: Q stops at 0, W stops at the last
		// texture, and E jumps back to 0.
		if(Input.GetKeyDown(KeyCode.Q)){
			if(ballNum > 0){
				ballNum -- ;
				setBall(ballNum);
			}
		}else if(Input.GetKeyDown(KeyCode.W)){
			if(ballNum < tBall.Length-1){
				ballNum ++ ;
				setBall(ballNum);
			}
		}else if(Input.GetKeyDown(KeyCode.E)){
			ballNum = 0 ;
			setBall(ballNum);
		}
		
		// Fades the black overlay that setScene turns on by removing 3 alpha per second. A fade
		// from full alpha takes about a third of a second, and then the renderer is disabled.
		if(bgChangeWallRenderer.material.color.a > 0){
			bgChangeWallRenderer.material.color -= new Color(0,0,0,Time.deltaTime*3);
		}else{
			bgChangeWallRenderer.material.color = Color.clear;
			bgChangeWallRenderer.enabled = false;
		}
	}
	
	public void changeWall(int i ){
		// -1 steps back and any other value steps forward, wrapping at both ends. With 3 textures,
		// index 0 going back becomes 2 and index 2 going forward becomes 0. changeHoop and
		// changeBall follow the same rule.
		if(i == -1){
			if(sceneNum > 0 ){
				sceneNum -- ;
				setScene(sceneNum);
			}else{
				sceneNum = tScene.Length-1;
				setScene(sceneNum);
			}
		}else{
			
			if(sceneNum < tScene.Length-1){
				sceneNum ++ ;
				setScene(sceneNum);
			}else{
				sceneNum = 0;
				setScene(sceneNum);
			}
			
		}
		
	}
	public void changeHoop(int i ){
		if(i == -1){
			if(hoopNum >0 ){
				hoopNum -- ;
				setHoop(hoopNum); 
			}else{
				hoopNum = tHoop.Length - 1;
				setHoop(hoopNum);
			}
		}else{
			if(hoopNum < tHoop.Length-1){
				hoopNum ++ ;
				setHoop(hoopNum);
			}else{
				hoopNum = 0;
				setHoop(hoopNum);
			}
		}
	}
	
	public void changeBall(int i){
		if(i == -1){
			if(ballNum > 0){
				ballNum -- ;
				setBall(ballNum);
			}else{
				ballNum = tBall.Length-1;
				setBall(ballNum);
			}
		}else{
			if(ballNum < tBall.Length-1){
				ballNum ++ ;
				setBall(ballNum);
			}else{
				ballNum = 0;
				setBall(ballNum);
			}
			
		}
	}
	
	public void initStyle(){
		
		ballNum = 	PlayerPrefs.GetInt("ballActiveNumber");
		setBall(ballNum);
		
		int tmpScene = sceneNum ;
		sceneNum = PlayerPrefs.GetInt("sceneActiveNumber");
		// The scene is reapplied only when the stored index differs from the current one, so an
		// unchanged scene skips the overlay flash and the unlock check.
		if(sceneNum != tmpScene)
			setScene(sceneNum);
		
		hoopNum = 	PlayerPrefs.GetInt("hoopActiveNumber");
		setHoop(hoopNum);
	}
	void setScene(int sceneNumber){
		
		
		if(sceneNumber >= 0 && sceneNumber < tScene.Length){
			
			bgChangeWallRenderer.material.color = Color.black;
			bgChangeWallRenderer.enabled = true;
			
			mScene.mainTexture = null;
			mScene.mainTexture = tScene[sceneNumber];
			// The unlock string needs a character at every index in range. Only an owned scene
			// overwrites sceneActiveNumber, so while a locked scene is previewed the saved choice
			// stays on the last owned one.
			if(PlayerPrefs.GetString("shopSceneUnlock")[sceneNumber] == '1'){
				PlayerPrefs.SetInt("sceneActiveNumber",sceneNumber);
				gui.hideCollectionBuy();
			}else{
				gui.showCollectionBuy(GlobalVar.wallPriceG[sceneNumber]);
			}
		}else{
			Debug.Log("Out of Range (0-"+(tScene.Length-1).ToString()+")");
		}
	}
	
	void setBall(int ballNumber){
		
		if(ballNumber >= 0 && ballNumber < tBall.Length ){
			mBall.mainTexture = tBall[ballNumber];
			if(PlayerPrefs.GetString("shopBallUnlock")[ballNumber] == '1'){
				PlayerPrefs.SetInt("ballActiveNumber",ballNumber);
				gui.hideCollectionBuy();
			}else{
				gui.showCollectionBuy(GlobalVar.ballPriceG[ballNumber]);
			}
		}else{
			Debug.Log("Out of Range (0-"+(tBall.Length-1).ToString()+")");
		}
	}
	void setHoop(int hoopNumber){
		
		if(hoopNumber >= 0 && hoopNumber < tHoop.Length ){
			mHoop.mainTexture = tHoop[hoopNumber];
			// hoopModelAnimate, hoopModel and hoopCollider are indexed in step with tHoop and must
			// be at least as long. Only the chosen hoop keeps its renderers and collider enabled.
			for(int i=0 ; i<tHoop.Length ; i++){
				if(i == hoopNumber){
					hoopModelAnimate[i].enabled = true;
					hoopModel[i].enabled = true;
					hoopCollider[i].enabled = true;
				}else{
					hoopModelAnimate[i].enabled = false;
					hoopModel[i].enabled = false;
					hoopCollider[i].enabled = false;
				}
			}
			if(PlayerPrefs.GetString("shopHoopUnlock")[hoopNumber] == '1'){
				PlayerPrefs.SetInt("hoopActiveNumber",hoopNumber);
				gui.hideCollectionBuy();
			}else{
				gui.showCollectionBuy(GlobalVar.hoopPriceG[hoopNumber]);
			}
		}else{
			Debug.Log("Out of Range (0-"+(tHoop.Length-1).ToString()+")");
		}
	}
	
	
	
}
