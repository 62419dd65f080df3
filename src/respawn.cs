/*
 * On player entry, destroys each object tagged Station, creates the prefab at the same index in
 * its place, and then reloads the station list.
 */
using UnityEngine;

public class respawn : MonoBehaviour
{
		public GameObject[] prefab;
		public GameObject[] stations;
		void Awake()
		{
				stations=GameObject.FindGameObjectsWithTag("Station");

		}
		void OnTriggerEnter (Collider other)
		{
		if (other.tag=="Player")
			{

			for(int a = 0;a<stations.Length;a++)
			{
				stations[a].SetActive(false);
				Destroy(stations[a]);
				// Needs prefab to hold at least as many entries as there are stations, or the
				// index goes out of range.
				Instantiate(prefab[a]);
			}
				stations=null;
				// The old stations were deactivated first, and FindGameObjectsWithTag returns only
				// active objects, so the list holds the new copies.
				stations=GameObject.FindGameObjectsWithTag("Station");
			}
		}

}
