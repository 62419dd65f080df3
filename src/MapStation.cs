/*
 * Holds currKM, the number the stop marker logs when the Train arrives.
 */
using UnityEngine;

public class MapStation : MonoBehaviour
{
	public float currKM;
}
