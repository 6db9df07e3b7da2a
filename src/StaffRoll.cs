using UnityEngine;

public class StaffRoll : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// マウスがクリックされたら
		if (Input.GetMouseButtonDown(0) )
		{
			// Any left click returns to stage select with a one-second fade.
			FadeManager.Instance.LoadLevel("StageSelectScene", 1f);
		}

	}
}
