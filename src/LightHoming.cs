/*
 * Spotlight that, while its light is enabled, glides over the ground toward the player at movSpd.
 * It snaps onto the player's x and z, keeping its own height, once it is within one step.
 */
using UnityEngine;

public class LightHoming : LightOrLamp {
	
	public float movSpd = 1f;
		
	void Start () {
		base.Start ();
		LightOn(LightingID);
	}
	
	void FixedUpdate () {
		base.FixedUpdate ();
		
		if (light.enabled) {
			
			// The y component is zeroed so only horizontal distance is chased and compared.
			Vector3 v = PrayerPosition.pos - transform.position; v.y = 0;
			
			if(v.magnitude < movSpd * Time.deltaTime)
			{
				v = PrayerPosition.pos;
				v.y = transform.position.y;
				transform.position = v;
			}else
			{
				transform.position += v.normalized * movSpd * Time.deltaTime ; 
			}
			
		
		}
		
	}
}
