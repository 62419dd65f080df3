/*
 * On player entry into this trigger, turns on the distance display and the stop object.
 */
using UnityEngine;

public class distance : MonoBehaviour
{
		public GameObject distanceGUI;
		public GameObject stopobj;

		void OnTriggerEnter (Collider other)
		{
				if (other.tag == "Player") {
			distanceGUI.SetActive(true);
			stopobj.SetActive(true);
					
				}
		}

}
