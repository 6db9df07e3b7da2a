using UnityEngine;

public class GameManager : SingletonMonoBehaviour<GameManager> {

	public static  int NowStage;
	/// <summary>
	/// Static fields outlive scene loads; Rezalt 1 means the stage was cleared.
	/// </summary>
	public static int Rezalt;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
