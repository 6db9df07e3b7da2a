using UnityEngine;

public class PrayerPosition : MonoBehaviour {

	public static Vector3 pos = new Vector3();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Shared player position read by lights and switches.
		pos = transform.position;
	}
}
