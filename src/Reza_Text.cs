/*
 * Shows the result stored in GameManager.Rezalt, where 1 means cleared and any other value means
 * failed, both as a screen label and as a log line each frame.
 */
using UnityEngine;

public class Reza_Text : MonoBehaviour
{
	GUIStyle label_style;
		// Use this for initialization
	void Start ()
	{
		label_style = new GUIStyle();
		// A 1280-pixel-wide screen gives font size 320.
		label_style.fontSize = Screen.width/4;
		label_style.normal.textColor = new Color(1, 1, 1, 1);
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GameManager.Rezalt == 1) {
			Debug.Log (GameManager.NowStage + "をクリアーしました");
		} else {
			Debug.Log (GameManager.NowStage + "クリアー失敗");
		}
	
	}

	void OnGUI ()
	{
		if (GameManager.Rezalt == 1) {
			GUI.Label(new Rect(Screen.width/10,Screen.height/10,0,0),"クリアー",label_style);
		} else {
			GUI.Label(new Rect(Screen.width/10,Screen.height/10,0,0),"失敗",label_style);
		}
	}
}
