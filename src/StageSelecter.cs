using UnityEngine;

public class StageSelecter : MonoBehaviour {

	/// <summary>
	/// Public, so each selector's stage number is set in the Inspector.
	/// </summary>
	public int Stage;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
