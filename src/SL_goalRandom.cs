/*
 * At Start, keeps one randomly chosen object from goals and destroys every other one.
 */
using UnityEngine;

public class SL_goalRandom : MonoBehaviour 
{
    public GameObject[] goals;
	
	void Start()
	{
		int ticket = Random.Range(0, goals.Length);
		
		for(int i=0; i<goals.Length; i++)
		{
			if(i!=ticket)
			{
				Destroy(goals[i]);
			}
		}
	}
}
