using UnityEngine;

public class LightTimerSwitch : LightOrLamp {
	
	public enum TimerMode{
		ON,		// 切り替えた瞬間、灯りがつく
		OFF,	// 消える
		LOOP,	// 切り替わったら灯りもかわる
	}
	public TimerMode timerMode;
	
	public int Interval = 30;	// 30フレームごとに切り替わります
	private int counter = 0;
	
	// Use this for initialization
	void Start () {
		base.Start ();
		counter = 0;
		// Starts opposite to the mode, so the first toggle lands on the named state.
		switch(timerMode)
		{
		case TimerMode.OFF:
			LightOn(LightingID);
			break;
		case TimerMode.ON:
			LightOff(LightingID);
			break;
			
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// The counter stops at Interval+1, so ON and OFF toggle once. LOOP resets it and toggles
		// every Interval steps.
		if(counter <= Interval) 	{ counter++;	}
		
		if(counter == Interval)
		{
			LightSwitching(LightingID);
			
			if(timerMode== TimerMode.LOOP){
				counter = 0; // カウンタをりセット
			}
		}
		
		base.FixedUpdate ();
	}
}
