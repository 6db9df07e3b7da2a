using UnityEngine;

public class AudioManager : SingletonMonoBehaviour<AudioManager> {

	// シーンで設定するBGMとSEのクリップ(名前で探す)
	[SerializeField]
	private AudioClip[] BGMList;
	[SerializeField]
	private AudioClip[] SEList;

	void Start () {
		//シーンが変わっても削除されない様にしている
		if(this != Instance){
			// FadeManagerと同じく、Instanceの指すものだけを残す
			Destroy(this);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	// 名前のBGMをループで再生
	public void PlayBGM (string name) {
		AudioClip clip = FindClip(BGMList, name);
		if(clip == null)
			return;
		audio.clip = clip;
		audio.loop = true;
		audio.Play();
	}

	public void StopBGM () {
		audio.Stop();
	}

	// 名前のSEをBGMの上に一回だけ再生
	public void PlaySE (string name) {
		AudioClip clip = FindClip(SEList, name);
		if(clip != null)
			audio.PlayOneShot(clip);
	}

	private AudioClip FindClip (AudioClip[] clips, string name) {
		AudioClip clip = System.Array.Find(clips, c => c.name == name);
		if(clip == null)
			Debug.LogError(name + " is nothing");
		return clip;
	}
}
