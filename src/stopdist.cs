/*
 * Shows the player's straight-line distance to this object each frame as whole meters on a
 * TextMesh. When the player enters the trigger, it hides the distance display and this object and
 * logs the map's current kilometer.
 */
using UnityEngine;

public class stopdist : MonoBehaviour {

	public GameObject distanceGui;
	public GameObject distanceGuitxt;
	public float distance;
	public GameObject door;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag=="Player")
		{
		distanceGui.SetActive(false);
		gameObject.SetActive(false);
		Debug.LogError(GameObject.Find("Map").GetComponent<MapStation>().currKM);
		}
	}
	void Update()
	{
		distance=(GameObject.FindGameObjectWithTag("Player").transform.position - transform.position).magnitude;
		// The cast drops the fraction, so 12.9 shows as 12m.
		distanceGuitxt.GetComponent<TextMesh> ().text = ((int)distance).ToString () + "m";
	}
}
