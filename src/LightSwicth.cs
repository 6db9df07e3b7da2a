/*
 * Switch that sets its light ID on or off at start. It toggles that ID when the player is within
 * SwitchingLength horizontally and left-clicks this object. Every frame it colours itself red when
 * the ID is lit and green when not, so the colour also follows toggles made elsewhere.
 */
using UnityEngine;

public class LightSwicth : MonoBehaviour {
	
	public int LightingID;
	private static Color OnColor = Color.red;
	private static Color OffColor = Color.green;
	
	
	public bool StartLighting = true;	// 開始時から点灯状態か
	public float SwitchingLength = 1f;
	// Use this for initialization
	void Start () {
		
		if(StartLighting){
			LightOrLamp.LightOn(LightingID);
		}else{
			LightOrLamp.LightOff(LightingID);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// プレイヤーと自分の距離
		float Length = new Vector2(transform.position.x - PrayerPosition.pos.x ,transform.position.z - PrayerPosition.pos.z).magnitude;
		// This is a horizontal distance only. With SwitchingLength 1, a player 0.8 units away can
		// click it.
		if(Length < SwitchingLength)
		{
			// マウスがクリックされたら
			if (Input.GetMouseButtonDown(0) )
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				Debug.Log (ray.direction.ToString() + ray.origin.ToString());
				RaycastHit hit;
				if (Physics.Raycast(ray,out hit))	// マウスがなんかにあたってだら
				{
					Debug.Log ("DD");
					// Only a click whose ray first hits this object's own collider toggles it.
					if(hit.transform.gameObject == gameObject)	// oした位置が 自分の位置だったら
					{
						LightOrLamp.LightSwitching(LightingID);
					}
				}
			}
		}
			if(LightOrLamp.IsLighting(LightingID)){
					transform.renderer.material.color = OnColor;
			}else{
					transform.renderer.material.color = OffColor;
			}
	}
	
}
