/*
 * Title screen run as a state machine stepped once per frame. The team logo fades in at ADDITION
 * per second, holds for WAIT seconds and fades out. Then the background fades in, and the title
 * logo shrinks from scale 10 to 1 at DECREASE per second and holds for WAIT. Finally the
 * press-start sprite blinks, switching every INTERVAL seconds. InitMode runs on entering a mode to
 * show the next sprite and set its starting alpha or scale, and _oldTime marks when a hold or
 * blink period began. In TITLE mode, clicking PressStart plays a sound and fades to stage select.
 */
using UnityEngine;

public class Title : MonoBehaviour
{
	// モード
	private enum MODE{
		/// <summary>
		/// MainRun steps LOGTURNUP to TITLE in declared order and has no branch for MAX_VAL.
		/// </summary>
		LOGTURNUP,
		LOGVANISH,
		BACKPICTURNUP,
		TITLEAPPEAR,
		TITLE,
		MAX_VAL
	}
	// 付加量
	[SerializeField]
	private float ADDITION;
	// 放置する時間
	[SerializeField]
	private float WAIT;
	// 減量
	[SerializeField]
	private float DECREASE;
	// 切り替え時間
	[SerializeField]
	private float INTERVAL;

	// 進行モード
	private MODE _mode;

	/// <summary>
	/// These are found by name in InitMode(LOGTURNUP), and every later mode reads them.
	/// </summary>
	private Transform _teamLogo;
	private Transform _backPic;
	private Transform _titleLogo;
	private Transform _pressStart;
	// 時間管理に使う変数
	private float _oldTime;

	private void Start () {
		// 初期LOGTURNUP
		_mode = MODE.LOGTURNUP;
		InitMode (_mode);
	}
	
	private void Update () {
		MainRun ();
		
	}

	private void MainRun(){
		if (_mode == MODE.LOGTURNUP) {
			// 透明度がマックスになるまで
			float alpha = _teamLogo.GetComponentInChildren<SpriteRenderer>().color.a;
			if(alpha < 1.0f){
				alpha += ADDITION * Time.deltaTime;
					_teamLogo.GetComponentInChildren<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, alpha);
				// With ADDITION 0.5 and a 0.02 s frame, alpha rises 0.01 per frame and reaches 1
				// in 100 frames. The hold is timed from that frame.
				if(alpha >= 1.0f){
					_oldTime = Time.time;
				}
			}else if(Time.time - _oldTime > WAIT){
				_mode = MODE.LOGVANISH;
			}
		} else if (_mode == MODE.LOGVANISH) {
			// 透明度がゼロになるまで
			float alpha = _teamLogo.GetComponentInChildren<SpriteRenderer>().color.a;
			if(alpha > 0.0f){
				// The fade-out uses ADDITION too, so it takes as long as the fade-in.
				alpha -= ADDITION * Time.deltaTime;
				_teamLogo.GetComponentInChildren<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, alpha);
				// Alpha can overshoot below zero; this check catches that frame and enters the
				// next mode.
				if(alpha <= 0.0f){
					_mode = MODE.BACKPICTURNUP;
					InitMode (_mode);
				}
			}
		}else if (_mode == MODE.BACKPICTURNUP) {
			// 透明度がマックスになるまで
			float alpha = _backPic.GetComponentInChildren<SpriteRenderer>().color.a;
			if(alpha < 1.0f){
				alpha += ADDITION * Time.deltaTime;
				_backPic.GetComponentInChildren<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, alpha);
				// Reaching full background opacity goes straight to the title logo, with no hold.
				if(alpha >= 1.0f){
					_mode = MODE.TITLEAPPEAR;
					InitMode (_mode);
				}
			}
		} else if (_mode == MODE.TITLEAPPEAR) {
			// スケールが1になるまで
			Vector3 scale = _titleLogo.localScale;
			if(scale.x > 1.0f){
				// With DECREASE 9 and a 0.02 s frame, scale drops 0.18 per frame, so going from 10
				// to 1 takes about 50 frames.
				scale -= Vector3.one * DECREASE * Time.deltaTime;
				_titleLogo.localScale = scale;
				if(scale.x < 1.0f){
					// Overshoot below 1 is clamped back to exactly 1, and the hold timer starts.
					_titleLogo.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					_oldTime = Time.time;
				}
			}else if(Time.time - _oldTime > WAIT){
				_mode = MODE.TITLE;
				InitMode (_mode);
			}
		} else if (_mode == MODE.TITLE) {
			// 指定時間になるともう一度表示
			if(Time.time - _oldTime > INTERVAL){
				if(_pressStart.GetComponentInChildren<SpriteRenderer>().enabled){
					_pressStart.GetComponentInChildren<SpriteRenderer>().enabled =false;
				}else{
					_pressStart.GetComponentInChildren<SpriteRenderer>().enabled =true;
				}
				_oldTime = Time.time;
			}
			// マウスがクリックされたら
			if (Input.GetMouseButtonDown(0) )
			{
				Vector3 tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// Physics2D tests only x and y, so the z that ScreenToWorldPoint gives does not
				// matter.
				Collider2D col = Physics2D.OverlapPoint(tp);
				if(col != null){
					// 当たったコライダー
					GameObject hit_object = col.transform.gameObject;
					// オブジェクトの名前を判定して、すべき処理を行う
					// PressStartの文字を押したときにステージ選択画面に移動
					if(hit_object.name == "PressStart")
					{
						AudioManager.Instance.PlaySE("Select");
						FadeManager.Instance.LoadLevel("StageSelectScene", 1f);
					}
					
				}
			}
		}
	}

	// MODEが変わった時に 一回だけ呼ばれる関数(それぞれの数字について終わります)
	private void InitMode(MODE mode){
		// それぞれのランクの初期化
		if (mode == MODE.LOGTURNUP) {
			_teamLogo = this.transform.FindChild("TeamLogo");
			_backPic = this.transform.FindChild("BackPic");
			_titleLogo = this.transform.FindChild("TitleLogo");
			_pressStart = this.transform.FindChild("PressStart");
			// ロゴだけ表示
			_teamLogo.GetComponentInChildren<SpriteRenderer>().enabled = true;
			_backPic.GetComponentInChildren<SpriteRenderer>().enabled = false;
			_titleLogo.GetComponentInChildren<SpriteRenderer>().enabled = false;
			_pressStart.GetComponentInChildren<SpriteRenderer>().enabled = false;
			// The logo starts fully transparent so LOGTURNUP can fade it in from 0.
			_teamLogo.GetComponentInChildren<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		} else if (mode == MODE.LOGVANISH) {
			
		} else if (mode == MODE.BACKPICTURNUP) {
			_backPic.GetComponentInChildren<SpriteRenderer>().enabled = true;
			_backPic.GetComponentInChildren<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		} else if (mode == MODE.TITLEAPPEAR) {
			_titleLogo.GetComponentInChildren<SpriteRenderer>().enabled = true;
			// The title starts ten times its size and shrinks in TITLEAPPEAR.
			_titleLogo.localScale = new Vector3(10.0f, 10.0f, 10.0f);
		} else if (mode == MODE.TITLE) {
			// Starts the blink timer, so the first switch comes INTERVAL seconds after entering
			// TITLE.
			_oldTime = Time.time;
		}
	}
}
