/*
 * Sets the target frame rate to 60. It counts frames in windows of about one second and draws the
 * last count as a label near the bottom-left corner.
 */
using UnityEngine;

public class ScriptShowFPS : MonoBehaviour {

	float timeA;
	int fps=0;
	int lastFPS=0;
	public GUIStyle textStyle;
	public bool showFPS=true;
	void Start () {
		Application.targetFrameRate=60; //เป็นการกำหนด FPS ที่ต้องการ เป็น int ต้องไม่เกิน สูงสุดที่เครื่องจะแสดงผลได้
		if(showFPS){
			timeA=Time.timeSinceLevelLoad;
		}
	}

	void Update () {
		if(showFPS){
			if(Time.timeSinceLevelLoad-timeA<=1){
				fps++;
			}else{
				// The +1 counts the frame that closes the window. For example, 59 counted frames
				// are reported as 60.
				lastFPS=fps+1;
				timeA=Time.timeSinceLevelLoad;
				fps=0;
			}
		}
	}
	void OnGUI(){
		if(showFPS){
			GUI.Label(new Rect(	5, Screen.height- 50, 150, 50), string.Empty+lastFPS,textStyle);
		}
	}
}
