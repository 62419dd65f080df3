/*
 * Toggles a timed speed limit zone. The first player entry shows the limit sprite on the engine
 * and starts a countdown, and the next entry hides it and resets. While active, Update counts time
 * down, blinks the sprite in the last five seconds, and after zero sets the train's speedmax to
 * this object's speedmax. Start needs an object named Train that carries a Train component.
 */
using UnityEngine;

public class cupofspeed : MonoBehaviour
{
		public float speedmax;
		public float time;	
		public GameObject engine;
		public bool first;

		public Train train;
		public bool go;
		public Sprite limitimage;

		float tick;
		void Start ()
		{
				first = true;
				train = GameObject.Find ("Train").GetComponent<Train> ();

		}

		void OnTriggerEnter (Collider other)
		{
				if (other.tag == "Player") {
						if (first ) {
								Debug.Log ("speedlimitON");
								engine.GetComponent<SpriteRenderer> ().sprite = limitimage;
								engine.GetComponent<SpriteRenderer> ().enabled = true;
								first = false;
								go = true;
								
						} else {
				
								Debug.Log ("speedlimitOFF");
					engine.GetComponent<SpriteRenderer>().enabled = false;
					first = true;
						// Resets speedmax to 300 and the countdown to 10 seconds, whatever time
						// was set to in the inspector.
						train.speedmax = 300f;
						time = 10f;
						go = false;
						}
				}
		}
	void Update()
	{
		if (go) {
			time-=Time.deltaTime;
			if (time < 5f) {
				tick+=Time.deltaTime;
				// Blinks on a two-second cycle: shown while tick is under 1, hidden above 1.5,
				// unchanged in between, and reset after 2.
				if(tick<1f){engine.GetComponent<SpriteRenderer> ().enabled = true;}
				if (tick > 1.5f){engine.GetComponent<SpriteRenderer> ().enabled = false;}
				if(tick>2f)
				{
				tick=0f;
				}

			}
			// Repeats every frame after expiry, because go stays true until the next trigger
			// entry.
			if (time < 0f) {train.speedmax = speedmax;}
		}

	}


}
