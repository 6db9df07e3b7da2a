/*
 * Projectile that spins its first child each physics tick and flies forward at movSpd. It destroys
 * itself after 8 seconds or on any collision, and on collision it first toggles the light ID of
 * each LightSwicth on the hit object.
 */
using UnityEngine;

public class Scythe : MonoBehaviour {
	
	public float rotSpd =3f;
	public float movSpd =1f;
	private float limit = 8f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// これは、子ObjをさすためModelかそのカバーか
		transform.GetChild(0).Rotate(new Vector3(rotSpd,0,0)); 	// 回転
		// Flies along the root's forward direction; the spin is applied to the child only, so it
		// does not bend the path.
		transform.position += transform.forward * movSpd * Time.deltaTime;
		
		limit -= Time.deltaTime;
		if(limit < 0)
		{
			DestroyObject(gameObject);
		}
	}
	
	void  OnCollisionEnter(Collision collision) {
		Debug.Log("dda");
		LightSwicth[] LS =  collision.gameObject.GetComponents<LightSwicth>();
		if(LS != null)
		{
			Debug.Log("dd");
			foreach (LightSwicth l in LS) {
				LightOrLamp.LightSwitching(l.LightingID);
			}
		}
		DestroyObject(gameObject);
	}
}
