/*
 * Holds no state or behaviour; its only method, OnDrawGizmos, is empty.
 */
using UnityEngine;

public class SL_homeSlenderSpot : MonoBehaviour 
{
	void OnDrawGizmos () 
	{
		
	}
}
