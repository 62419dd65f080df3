using UnityEngine;

public class treeopt : MonoBehaviour
{
		public GameObject player;
		public float dist;
		GameObject[] gos;
		Vector2[]vs;
		public float tupd;
		float t;
		int batchStart;
		
		void Awake()
		{
		gos=GameObject.FindGameObjectsWithTag("TREE");

		Debug.Log(gos.Length);
			
		for(int a=0;a<gos.Length;a++)
			{
			// The integer Range excludes 10, so roll is 1 to 9. Values 4 to 9 are destroyed, about
			// two thirds of the trees.
			int roll=Random.Range(1,10);
			if(roll>=4)
					{
					Destroy(gos[a]);
				
					}
			}
		}

		void Start ()
		{
		gos=GameObject.FindGameObjectsWithTag("TREE");
		
		Debug.Log(gos.Length);
		for (int a =0; a<gos.Length; a++) {
						if (Vector3.Distance (gos [a].transform.position, player.transform.position) < dist) {
								gos [a].SetActive (true);
						} else {
								gos [a].SetActive (false);
						}
				}
		}
		void Update ()
		{
		if (gos.Length > 1000) {
						gos=System.Array.FindAll(gos, g => g != null);
			Debug.Log(gos.Length);
				}
		// Checks up to eleven entries per frame starting at batchStart. Running past the end ends
		// the loop; batchStart then wraps to 0 below.
		for (int a =0; a<=10; a++) {
						if(batchStart+a>=gos.Length)
							{							
							a=1000;
							}
						else if (gos [batchStart+a] != null) {
								if (Vector3.Distance (gos [batchStart+a].transform.position, player.transform.position) < dist) {
										gos [batchStart+a].SetActive (true);
								} else {
										gos [batchStart+a].SetActive (false);
								}
						}
				}
		// batchStart moves 10 while 11 entries are checked, so each batch overlaps the next by one.
		batchStart += 10;
		if (batchStart >= gos.Length){
			batchStart=0;
		}
		}
}
