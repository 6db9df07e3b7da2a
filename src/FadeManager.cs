/*
 * Singleton that persists across scenes and fades the screen to black over a given interval, loads
 * a scene, then fades back over the same interval. LoadLevel starts the TransScene coroutine,
 * which updates fadeAlpha once per frame. OnGUI draws a full-screen texture tinted with that alpha
 * only while isFading is set.
 */
using UnityEngine;
using System.Collections;

public class FadeManager : SingletonMonoBehaviour<FadeManager> {

	Texture2D blackTexture;    //フェードパネル入力用変数
	float fadeAlpha;           //透明度変数
	bool isFading;             //フェード中判定変数

	// Use this for initialization
	public void Start () {
		//シーンが変わっても削除されない様にしている
		if(this != Instance){
			// A second FadeManager arriving with a later scene removes only its component, so the
			// first one keeps running.
			Destroy(this);
			return;
		}
		DontDestroyOnLoad(this.gameObject);

		blackTexture = new Texture2D(32,32, TextureFormat.RGB24,false);  //黒い画像データの作成
		blackTexture.ReadPixels(new Rect(0f,0f,32,32),0,0,false);
		blackTexture.SetPixel (0, 0, Color.white);
		blackTexture.Apply();
	}

	//フェード用パネルの呼び出し関数
	public void OnGUI()
	{
		if( !isFading )
			return;
		// Black with alpha fadeAlpha as the GUI tint draws the texture as black at that opacity.
		GUI.color = new Color(0,0,0,fadeAlpha);     //黒いパネル画像の生成
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),blackTexture);
	}

	//フェードを使用してのシーン呼び出し
	public void LoadLevel( string scene , float interval )
	{
		StartCoroutine( TransScene( scene , interval  ));
	}

	private IEnumerator TransScene(string scene,float interval){
		//透明度の操作とシーンの読み込みを行う
		isFading = true;       //フェード開始
		float time = 0;
		while( time <= interval ) {
			// With interval 2, after 0.5 s the alpha is 0.25.
			fadeAlpha = Mathf.Lerp( 0f , 1f , time / interval );
			time += Time.deltaTime;
		    yield return 0;
		}	
		// The coroutine keeps running after the load because its GameObject was marked
		// DontDestroyOnLoad in Start.
		Application.LoadLevel(scene);
		
		time = 0;
		while( time <= interval ) {
			fadeAlpha = Mathf.Lerp( 1f , 0f , time / interval );
			time += Time.deltaTime;
			yield return 0;
		}		
		isFading = false;      //フェード終了
	}
}
