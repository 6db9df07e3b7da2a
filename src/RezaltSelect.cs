/*
 * Result-screen button: Update toggles the clear and failed objects from GameManager.Rezalt, and a
 * click fades to a scene chosen by num.
 */
using UnityEngine;

public class RezaltSelect : MonoBehaviour
{
	[SerializeField]
	private int num;

	public GameObject clear;
	public GameObject failed;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (GameManager.Rezalt == 1) {
			clear.SetActive (true);
			failed.SetActive (false);
		}
		if (GameManager.Rezalt == 0) {
			clear.SetActive (false);
			failed.SetActive (true);
		}
	}

	void OnMouseDown ()
	{
		if (num == 0) {
			// NowStage 3 builds "Stage3Scene", which replays that stage.
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel ("Stage" + GameManager.NowStage + "Scene", 5f); 
		} else {
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel ("StageSelectScene", 5f); 
		}
	}
}
