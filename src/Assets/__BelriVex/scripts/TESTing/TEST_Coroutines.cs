using System.Collections;
using UnityEngine;

public class TEST_Coroutines : MonoBehaviour 
{

	// a co-routine can give an NPC a timed pause between actions ///////////////
	///
	IEnumerator Start()
	{
		// Each yield waits for the nested coroutine, so the two 2-second waits run back to back,
		// about 4 seconds total.
		yield return StartCoroutine(WaitAndPrint(2.0f));
		yield return StartCoroutine(WaitAndPrint(2.0f));
	}

	IEnumerator WaitAndPrint(float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
	}


}
