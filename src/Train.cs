using UnityEngine;

public class Train : MonoBehaviour
{
	public Vector3[] path;
	/// <summary>
	/// The zone tests expect 300 again once a limit is lifted.
	/// </summary>
	public float speedmax = 300f;
}
