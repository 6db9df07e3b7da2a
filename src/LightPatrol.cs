/*
 * Spotlight that, while lit, walks among the Route.point waypoints at movSpd. Each Vector2
 * supplies world x and z, and the light keeps its own height. When it gets within one step of the
 * target it snaps there and picks the next index by type. LOOP wraps to 0 after the last point,
 * RAN stays at the last point, and RANDOM picks any index, the current one included.
 */
using UnityEngine;

public class LightPatrol : LightOrLamp {

	public enum PatrolPattern{
		LOOP,	// 最後からしたにした順番で戻る
		RAN,	// 一回行ったら戻ってこず
		RANDOM	// 次の地点をランダムに決める
	}
	[System.Serializable]
	public class PatrolRoute{
		public Vector2 [] point;		// 巡回用地点
	}
	
	public PatrolPattern type;
	
	public PatrolRoute Route;

	private int nowPoint = 0;	// 移動先
	private Vector3 nextPos;	// 移動先の座標 
	
	public float movSpd = 1f;

	// Use this for initialization
	void Start () {
		base.Start ();
		if( Route.point.Length > 0){//パトローラの巡回点をセットする(1個以上存在するとき)
			nextPos = new Vector3();
			nextPos.x = Route.point[nowPoint].x;
			nextPos.y = transform.position.y;
			// The waypoint's Vector2 y becomes world z.
			nextPos.z = Route.point[nowPoint].y;
		}
		
		LightOn(LightingID);
	}
	
	
	// Update is called once per frame
	void FixedUpdate () {
		
		base.FixedUpdate ();
		
		// With no waypoints the light never moves.
		if (Route.point.Length > 0 && light.enabled) {		// 巡回点があり、光を出している状況
			if((nextPos - transform.position).magnitude < movSpd * Time.deltaTime)	// 巡回点に着いたら
			{
				transform.position = nextPos;

				switch(type)
				{
				case PatrolPattern.LOOP:	// 順番にまわる
				nowPoint++;
                if (nowPoint >= Route.point.Length) { nowPoint = 0; }
				break;
				
				case PatrolPattern.RAN:	// 一回がたら
			        if (nowPoint + 1 < Route.point.Length) { nowPoint++; } // 次の位置を決めて 末尾の待機場所移動そした
				break;
				
				case PatrolPattern.RANDOM:	// ランダム
                // The int overload excludes the upper bound, so the index stays valid.
                nowPoint = Random.Range(0, Route.point.Length);
				break;
				}
					
				nextPos.x = Route.point[nowPoint].x;
				nextPos.y = transform.position.y;
				nextPos.z = Route.point[nowPoint].y;	// たて横ちぇんじ

			}else{//巡回点へ移動
				transform.position += (nextPos - transform.position).normalized * movSpd * Time.deltaTime ; 
			}
			

		}
		
		
	}
}
