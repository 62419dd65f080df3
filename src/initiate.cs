using UnityEngine;

/// <summary>
/// Creates one copy of the prefab when this object runs Awake.
/// </summary>
public class initiate : MonoBehaviour
{
    public	GameObject prefab;
		void Awake()
		{
		
		Object.Instantiate(prefab);
		}
}
