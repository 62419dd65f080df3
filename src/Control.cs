/*
 * Holds one static flag, Stantion, that the tests reset and set to hold doors still.
 */
using UnityEngine;

public class Control : MonoBehaviour
{
	public static bool Stantion;
}
