/*
 * Shows life as a bar whose x scale is currentLifeGauge/maxLifes times its starting width. Each
 * frame with no damage flagged since the last frame regains 0.5 until it reaches max, and
 * AddDamage lowers the value and flags damage. The first time the value drops below zero,
 * FixedUpdate sets GameManager.Rezalt to 0 and fades to the result scene. It also shows the danger
 * icon below 70 and the dead icon at 0 or less.
 */
using UnityEngine;

public class LifeGauge : MonoBehaviour {
	public float currentLifeGauge;
	public float maxLifes;

	public bool isDamage;
	private bool isDead;

	public Vector3 lifeScale;

	public GameObject icon_danger;
	public GameObject icon_dead;
	

	void Start () {
		maxLifes = 180;
		currentLifeGauge = 100;
		isDamage = false;
		
		lifeScale = transform.localScale;
	}
	
	void Update () {
		if( !isDamage )
		{

		if( maxLifes > currentLifeGauge )
		{
			currentLifeGauge += 0.5f;
		}

		}
		else
		{
		isDamage = false;
		}

		Vector3 tmp_scale = transform.localScale;
		// With a starting width of 2 and 100/180 life, the bar is about 1.11 wide.
		tmp_scale.x = lifeScale.x * (currentLifeGauge/maxLifes);

		transform.localScale = tmp_scale;
	}


	void FixedUpdate()
	{
		if (currentLifeGauge < 0 && !isDead)
		{
			isDead = true;
			GameManager.Rezalt = 0;
			FadeManager.Instance.LoadLevel("Rezalt_Stage", 2f);
		}
		if (currentLifeGauge < 70 && currentLifeGauge > 0)
		{
			icon_danger.SetActive(true);
		}
		else if (currentLifeGauge <= 0)
		{
			icon_dead.SetActive(true);
		}
		else
		{
			icon_dead.SetActive(false);
			icon_danger.SetActive(false);
		}
	}

	public void AddDamage(int d)
	{
		if (currentLifeGauge > 0)
		{
			currentLifeGauge -= d;
		}
		// The flag is set even when life is already at or below 0, so any hit blocks the next
		// frame's regain.
		isDamage = true;

	}

}
