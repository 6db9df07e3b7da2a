/*
 * Base class for spotlights whose on/off state is kept in a static flag array indexed by
 * LightingID, so switches and timers can change any light through the static methods. Start sizes
 * the range and spot angle from the light's height and LightRadius. FixedUpdate copies the flag
 * into the light component. When the light is lit and HP is set, it damages that object's
 * LifeGauge each tick while the player is within LightRadius horizontally.
 */
using UnityEngine;

public class LightOrLamp : MonoBehaviour {

	// 最大光源数は変更可
	private static int MAX_LIGHT = 10;
	/// <summary>
	/// FixedUpdate indexes the flag array with this directly, so it must be 0 to MAX_LIGHT-1.
	/// </summary>
	public int LightingID;
	
	/// <summary>
	/// A new bool array is all false, so every light starts off until something calls LightOn.
	/// </summary>
	protected static bool[] LightingFlg = new bool[MAX_LIGHT];		// 必ず初期化してくれるらしい
	
	// プレイヤーに影響を与えるか
	public GameObject HP;
	private float OutZone = 0.5f;	// ドキドキゾーンの割合
	public float LightRadius = 1f;	// 照らせる半径

	protected void Start () {
		// もし見えづらかったらこの処理をなくしてください
		light.range = transform.position.y*2;
		
		// 光の照らせる角度を、照らせる半径になるように調整
		// この間の式は forumulaSpriteAngle.png を参照してね
		Vector2 A = new Vector2(transform.position.y, LightRadius);
		A.Normalize();
		// This is twice the half-angle atan(radius/height). At height 2 with radius 1 that is
		// about 26.57 degrees doubled, so the spot angle is about 53.1 degrees.
		light.spotAngle = Mathf.Rad2Deg * Mathf.Atan2(A.y,A.x) * 2;
	}
	
	// Update is called once per frame
	protected void FixedUpdate () {
		if(transform.light.enabled != LightingFlg[LightingID])
		{ transform.light.enabled = LightingFlg[LightingID];}		// 切り替わったら変更がかかる

		// HP変動が必要なら変動するように
		if(transform.light.enabled && HP != null)
		{
			// 一応もう一度本当に照らしてるかを当たり判定で判断
			Vector3 V = transform.position - PrayerPosition.pos;
			// Only x and z count, so the light's height does not affect the hit test.
			float Mag = new Vector2 (V.x,V.z).magnitude;
			if(Mag < LightRadius)
			{
				LifeGauge HPclass = HP.GetComponent<LifeGauge>();
				if(HPclass != null)
				{
					if(Mag < LightRadius*OutZone)
					{//ここからドキドキ回転域
						// With LightRadius 1 and OutZone 0.5, the player takes 3 per tick within
						// 0.5 units and 1 per tick between 0.5 and 1.
						HPclass.AddDamage(2);
					}
					HPclass.AddDamage(1);
				}
			}

		}
	
	}
	
	public static void LightOn(int ID){
		if( ID >= 0 && ID < MAX_LIGHT){
			LightingFlg[ID] = true;
		}
	}
	public static void LightOff(int ID){
		if( ID >= 0 && ID < MAX_LIGHT){
			LightingFlg[ID] = false;
		}
	}
	public static void LightSwitching(int ID){
		if( ID >= 0 && ID < MAX_LIGHT){
			LightingFlg[ID] = (LightingFlg[ID]) ? false : true;
		}
	}
	
	public static bool IsLighting(int ID){
		
		if( ID >= 0 && ID < MAX_LIGHT){
			return LightingFlg[ID];
		}
		// An ID out of range reads as off.
		return false;	
	}
}
