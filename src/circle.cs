/*
 * When the player enters this trigger, sets every Train path point from index 748 onward to this
 * object's position.
 */
using UnityEngine;

public class circle : MonoBehaviour
{
		public GameObject Train;
		void OnTriggerEnter (Collider other)
		{
				if (other.tag == "Player") {
						// If the path has 748 points or fewer, the loop body never runs.
						for (int a = 748; a < FindObjectOfType<Train>().path.Length; a++) {
				FindObjectOfType<Train>().path [a] = transform.position;
						}
				}
		}
		
}
