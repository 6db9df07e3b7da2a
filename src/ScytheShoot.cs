using UnityEngine;

/// <summary>
/// Fires a Scythe on right-click once more than Interval seconds have passed since the last shot,
/// turning only around the y axis to face the clicked point. The time counter grows only while it
/// is at or below Interval and resets to 0 on each shot.
/// </summary>
public class ScytheShoot : MonoBehaviour {
	
	public GameObject ScytheObj;
	public float Interval = 1.0f;
	public float ShootLenght = 0.3f;
	private float time = 0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(time > Interval){
			if(Input.GetMouseButtonDown(1)){
				Ray ray= Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit,100)) {
					transform.LookAt(new Vector3 ( hit.point.x , 0.1f,hit.point.z));
					// Keeps only the yaw, so the shot stays level.
					transform.rotation = Quaternion.Euler(new Vector3(0,transform.rotation.eulerAngles.y,0));
				}
				
				
				GameObject scythe = Instantiate(ScytheObj, transform.position,transform.rotation) as GameObject;
				// The spawn is raised by three times the shooter's height and pushed ShootLenght
				// forward. A shooter at y 0.5 spawns it 1.5 higher.
				scythe.transform.position += new Vector3(0,transform.position.y*3,0) + transform.forward * ShootLenght;
				time = 0;
			}
		}else{
			time += Time.deltaTime;
		}
		
	}
}
