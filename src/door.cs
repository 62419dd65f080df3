/*
 * Slides this object's parent along its y axis at 0.01 units per frame while a player or bot is
 * inside the trigger, upward if Left is set and downward otherwise. Touching a collider named end
 * stops forward motion. After the player or bot leaves, the parent moves back toward its starting
 * y until it is within 0.005. All motion pauses while the static Control.Stantion is true.
 */
using UnityEngine;

public class door : MonoBehaviour
{

		float originalpos;
		public Control cc;
		public bool Left; 
		public bool move;
	public bool moveback;
		public bool end;

		void Start ()
		{
				// Records the parent's starting local y, which the return phase checks against.
				originalpos = transform.parent.localPosition.y;
		}

		void Update ()
		{
				if (!Control.Stantion) {
		
						if (!end) {
								if (move) {
										Debug.Log ("едем");
										if (Left) {
												transform.parent.transform.Translate (0f, 0.01f, 0f);
										} else {
												transform.parent.transform.Translate (0f, -0.01f, 0f);
										}

								} else {
										// A zero translation leaves the position unchanged.
										transform.parent.transform.Translate (0f, 0f, 0f);
								}
						}
						if (end && moveback) {
								{
										Debug.Log ("в магадан");
										// The tolerance of 0.005 is half of one step, so the
										// return stops about one step from the start instead of
										// moving back and forth past it.
										if (Mathf.Abs (transform.parent.transform.localPosition.y - originalpos) > 0.005f) {
												if (Left) {
														transform.parent.transform.Translate (0f, -0.01f, 0f);
												} else {
														transform.parent.transform.Translate (0f, 0.01f, 0f);
												}
										}
							
								}
						}
				}
		}

		void OnTriggerEnter (Collider other)
		{
				if (other.tag == "Player" || other.tag=="bot") {
						move = true;
			moveback=false;
				}
				// This is tested after the tag check, so a collider named end that is also tagged
				// Player or bot leaves move cleared.
				if (other.name=="end") {
				end=true;
				move=false;
				}
		}
		
		void OnTriggerExit (Collider other)
		{
				if (other.tag == "Player" || other.tag == "bot") {
						move = false;
						// The return only happens once end is set; before that, leaving just stops
						// the door.
						moveback = true;
				}
		}
}
