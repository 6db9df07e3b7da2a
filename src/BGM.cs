using UnityEngine;

public class BGM : MonoBehaviour {

	[SerializeField] string BGMName;

	void Start () {
		// Stop first so the previous scene's track never overlaps this one.
		SingletonMonoBehaviour< AudioManager >.Instance.StopBGM();
		SingletonMonoBehaviour< AudioManager >.Instance.PlayBGM(BGMName);


		}

	// Update is called once per frame
	void Update () {
	
	}
}
