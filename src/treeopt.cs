using UnityEngine;

public class treeopt : MonoBehaviour
{
		public GameObject player;
		public float dist;
		GameObject[] gos;
		Vector2[]vs;
		public float tupd;
		float t;
		int x;
		
		void Awake()
		{
		gos=GameObject.FindGameObjectsWithTag("TREE");

		Debug.Log(gos.Length);
			
		for(int a=0;a<gos.Length;a++)
			{
			// The integer Range excludes 10, so num is 1 to 9. Values 4 to 9 are destroyed, about
			// two thirds of the trees.
			int num=Random.Range(1,10);
			if(num>=4)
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
		// Checks up to eleven entries per frame starting at x. Running past the end ends the loop;
		// x then wraps to 0 below.
		for (int a =0; a<=10; a++) {
						if(x+a>=gos.Length)
							{							
							a=1000;
							}
						else if (gos [x+a] != null) {
								if (Vector3.Distance (gos [x+a].transform.position, player.transform.position) < dist) {
										gos [x+a].SetActive (true);
								} else {
										gos [x+a].SetActive (false);
								}
						}
				}
		// x moves 10 while 11 entries are checked, so each batch overlaps the next by one.
		x += 10;
		if (x >= gos.Length){
			x=0;
		}
		}
}
