/*
 * Moves the character toward the point where a left click's ray hits a collider, turning it to
 * face that point, and steps it SPEED units per second each physics tick until it is within one
 * step, then snaps it onto the target's x and z. Each time more than 0.1 s has built up in
 * FixedUpdate, the rigidbody's velocity is zeroed. Touching a "Block" object cancels the move, and
 * touching a "Human" object plays a sound, sets GameManager.Rezalt to 1 and starts a 3-second fade
 * to the result scene.
 */
using UnityEngine;

public class Character_Move : MonoBehaviour {
	private bool Touch;
	
	[SerializeField]			// 移動スピード
	private float SPEED;
	private Vector3 MousePos;
	private Vector3 Pos;
	private float TIMER;
	private bool MouseTouch;
	
	void Start () {
		TIMER=0;
	}
	
	void Update () {
		 Application.targetFrameRate = 0;
		if(Input.GetMouseButtonDown(0)) {
			Debug.Log("Ray発射");
			MouseTouch = true;
			Ray ray= Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit,100)) {
				MousePos = hit.point;
				// The target height is pinned to 0.1 whatever surface the ray hit, so the facing
				// vector below uses that height.
				MousePos.y = 0.1f;
				Vector3 pos = MousePos - transform.position;
				Debug.Log(pos);
				// Turns local +Z onto the vector from the character to the target.
				transform.rotation = Quaternion.FromToRotation(new Vector3(0, 0, 1), pos);
			}
		}	
	}
	
	void FixedUpdate() {
			MousePuss();
			TIMER += Time.deltaTime;
			
			 if(TIMER > 0.1f) {
			 	rigidbody.velocity = new Vector3(0,0,0);
				TIMER = 0f;
			}
}
	
private void MousePuss() {
		if (MouseTouch) {
			Debug.Log("移動中");
			transform.position += (MousePos - transform.position).normalized * SPEED * Time.deltaTime;
		}
		// This arrival test runs even when no move is active. With SPEED 2 and a 0.02 s step the
		// threshold is 0.04, so any target closer than that ends the move.
		if ((MousePos - transform.position).magnitude < SPEED*Time.deltaTime) {
			Debug.Log("終了");
			MouseTouch = false;
			transform.position = new Vector3(MousePos.x,transform.position.y,MousePos.z);
		}
}
	
	/// <summary>
	/// Up takes priority over Down, and Left over Right, because each pair is an if/else.
	/// </summary>
	private void InputKey()				// デバッグ用キー入力移動
	{
		float moveX = 0;
		float moveZ = 0;
		
		
		
		if (Input.GetKey(KeyCode.UpArrow))	// 上移動
		{
			moveZ = SPEED;
		}
		else if(Input.GetKey(KeyCode.DownArrow))	// 下移動
		{
			moveZ = -SPEED;
		}
		
		if (Input.GetKey(KeyCode.LeftArrow))	// 左移動
		{
			moveX = -SPEED;
		}
		else if(Input.GetKey(KeyCode.RightArrow))	// 右移動
		{
			moveX = SPEED;
		}
		
		
		transform.position += new Vector3(moveX, 0, moveZ) * Time.deltaTime;
	}
	
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.tag == "Block") {
			MouseTouch = false;
			// Setting the target to the current position also makes the arrival test in MousePuss
			// pass on the next tick.
			MousePos = this.transform.position;
		}
		if (col.gameObject.tag == "Human") {
			AudioManager.Instance.PlaySE("HitHuman");
			FadeManager.Instance.LoadLevel("Rezalt_Stage", 3f);
			
			GameManager.Rezalt = 1;
		}
	}
	
	void OnCollisionStay(Collision col) {
		if (col.gameObject.tag == "Block") {
			MouseTouch = false;
			MousePos = this.transform.position;
		}
	}
	
}
