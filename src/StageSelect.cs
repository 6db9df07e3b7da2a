/*
 * Stage select screen with pages 15 units apart on x, where clicks are tested by a 2D overlap at
 * the mouse's world point. While idle, the arrows change _page within MINPAGE to MAXPAGE and start
 * a camera slide. StaffRoll fades to the staff roll scene. Any object whose name contains "Stage"
 * sets GameManager.NowStage from its StageSelecter and fades to that name plus "Scene". During a
 * slide clicks are ignored, and the camera moves toward (page*15, 0, -10) until it passes the
 * target x. It then snaps there, returns to idle and updates the arrows.
 */
using UnityEngine;

public class StageSelect: MonoBehaviour {

	// 移動モード
	private enum MOVEMODE{
		NONE,
		LEFT,
		RIGHT,
		MAX_VAL
	}
	
	// 移動範囲
	[SerializeField]
	private float MINPAGE;
	[SerializeField]
	private float MAXPAGE;
	
	// 移動スピード
	[SerializeField]
	private float MOVESPEED;
	// 矢印左右のゲームオブジェクト
	private GameObject _leftArrow;
	private GameObject _rightArrow;
	// 移動モード
	private MOVEMODE _moveMode;
	// ページ数
	private int _page;
		
	// Use this for initialization
	void Start () {
		_leftArrow = GameObject.Find("LeftArrow");
		_rightArrow = GameObject.Find ("RightArrow");
		// Page 0 is the first page, so the left arrow starts hidden.
		_leftArrow.GetComponent<SpriteRenderer>().enabled = false;
		_moveMode = MOVEMODE.NONE;
		_page = 0;
	}
	// Update is called once per frame
	void Update ()
	{
		// 右か左に画面を移動していない
		if (_moveMode == MOVEMODE.NONE) {
			// マウスがクリックされたら
			if (Input.GetMouseButtonDown (0)) {
				Vector3 tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				Collider2D col = Physics2D.OverlapPoint (tp);
				Debug.Log (col);
				if (col != null) {
					// 当たったコライダー
					GameObject hit_object = col.transform.gameObject;		// 矢印をクリックしたら
					// The page changes here, before the slide, so the slide's target is already
					// the new page.
					if (hit_object.name == "LeftCollider" && _page > MINPAGE) {
						_page--;
						_moveMode = MOVEMODE.LEFT;
					} else if (hit_object.name == "RightCollider" && _page < MAXPAGE) {
						_page++;
						_moveMode = MOVEMODE.RIGHT;
					}else if (hit_object.name == "StaffRoll"){
						FadeManager.Instance.LoadLevel("StaffRollScene", 1f);
						
					}else if (hit_object.name.IndexOf("Stage") != -1) {//ステージを移動していね時にクリックした場合
						GameManager.NowStage  = GameObject.Find(hit_object.name).GetComponent<StageSelecter>().Stage ;
						Debug.Log(GameManager.NowStage);
						FadeManager.Instance.LoadLevel(hit_object.name + "Scene", 1f);	//次のシーン
					}
				}
			}
		} else {
			// 移動モードがLEFTとRIGHTなら画面を移動する
			Vector3 tp = Camera.main.transform.position;
			// The step has a fixed length, not a fraction of the distance. With MOVESPEED 30 and a
			// 0.02 s frame it moves 0.6 per frame, so going from page 0 to 1 takes about 25
			// frames.
			tp += (new Vector3 (_page * 15.0f, 0.0f, -10.0f) - tp).normalized * MOVESPEED * Time.deltaTime;
			Camera.main.transform.position = tp;
			// 画面移動中なら画面移動終了後の画面位置に合わせる
			if ((_moveMode == MOVEMODE.LEFT && Camera.main.transform.position.x < _page * 15.0f) ||
			    (_moveMode == MOVEMODE.RIGHT && Camera.main.transform.position.x > _page * 15.0f)) {
				Camera.main.transform.position = new Vector3 (_page * 15.0f, 0.0f, -10.0f);
				_moveMode = MOVEMODE.NONE;
				// 最初に戻ったら左ボタンを消し、最後のページでは右ボタンを消す
				if (_page == 0) {
					_leftArrow.GetComponent<SpriteRenderer> ().enabled = false;
					_rightArrow.GetComponent<SpriteRenderer> ().enabled = true;
				} else if (_page == 1) {
					_leftArrow.GetComponent<SpriteRenderer> ().enabled = true;
					_rightArrow.GetComponent<SpriteRenderer> ().enabled = true;
				} else if (_page == 2) {
					_leftArrow.GetComponent<SpriteRenderer> ().enabled = true;
					_rightArrow.GetComponent<SpriteRenderer> ().enabled = false;
				}
			}
		}
	}
}
