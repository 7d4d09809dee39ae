/*
 * Hands out up to six pre-placed toilet paper sheets, one per DispenseSheet call, by activating
 * the next sheet at the dispenser's position and telling its Prop_Controller the touch has ended.
 */
using UnityEngine;

public class TEMP_ToiletPaperPool : MonoBehaviour {

	public int leftInPool = 6;

	public GameObject Sheet01;
	public GameObject Sheet02;
	public GameObject Sheet03;
	public GameObject Sheet04;
	public GameObject Sheet05;
	public GameObject Sheet06;


	public void DispenseSheet()
	{
		// leftInPool picks the sheet and counts down: starting at 6, successive calls release
		// Sheet06, Sheet05 and so on to Sheet01; at 0 or any value outside 1 to 6 nothing happens.
		switch (leftInPool)
        {
			case 1:
				Sheet01.SetActive(true);
				Sheet01.transform.position = gameObject.transform.position;
				// Only this case also turns the sheet's Rigidbody2D non-kinematic.
				Sheet01.GetComponent<Rigidbody2D>().isKinematic = false;
				Sheet01.GetComponent<Prop_Controller>().OnTouchEnded();
				leftInPool--;
				break;
			case 2:
				Sheet02.SetActive(true);
				Sheet02.transform.position = gameObject.transform.position;
				Sheet02.GetComponent<Prop_Controller>().OnTouchEnded();
				leftInPool--;
				break;
			case 3:
				Sheet03.SetActive(true);
				Sheet03.transform.position = gameObject.transform.position;
				Sheet03.GetComponent<Prop_Controller>().OnTouchEnded();
				leftInPool--;
				break;
			case 4:
				Sheet04.SetActive(true);
				Sheet04.transform.position = gameObject.transform.position;
				Sheet04.GetComponent<Prop_Controller>().OnTouchEnded();
				leftInPool--;
				break;
			case 5:
				Sheet05.SetActive(true);
				Sheet05.transform.position = gameObject.transform.position;
				Sheet05.GetComponent<Prop_Controller>().OnTouchEnded();
				leftInPool--;
				break;
			case 6:
				Sheet06.SetActive(true);
				Sheet06.transform.position = gameObject.transform.position;
				Sheet06.GetComponent<Prop_Controller>().OnTouchEnded();
				leftInPool--;
				break;
            default:
                break;
        }

	}

}
