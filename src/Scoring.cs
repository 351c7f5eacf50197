/*
 * Adds one point to Score every 31 calls, and logs the score on each call.
 */
using UnityEngine;

public class Scoring : MonoBehaviour {

	public int Score;

	int i;
	public void ScoreAddition () {




			Debug.Log(Score);
	i++;



			if(i>30)
			{
		  
			  i=0;
				Score=Score+1;
			}
			
	}
}
