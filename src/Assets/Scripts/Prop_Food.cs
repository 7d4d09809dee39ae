/*
 * Lets a food prop be eaten when released over a doll's mouth. The mouth reports overlap through
 * OverMouth, and OnTouchEnded logs an analytics event, hides the food's grandparent object and
 * notifies the doll's mouth and head.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class Prop_Food : MonoBehaviour {
    public bool isOverMouth;

	[Header("References to Components")]
	public Prop_Controller myPropController;
	[Header("Doll involved in collision")]
	public GameObject dollReference;
	
	void Awake () {
	myPropController = GetComponentInParent<Prop_Controller>();
	}

	public void  OnTouchEnded () {
		if (isOverMouth == true) {
            var levelDictionary = new Dictionary <string, object> ();
            //get the name of the food and place it in the dictionary
            levelDictionary.Add ("food type", transform.parent.parent.gameObject.name);
            levelDictionary.Add ("time eaten", Time.time);
            Analytics.CustomEvent ("FoodEaten", levelDictionary); 
            
            // The grandparent is deactivated, so its whole hierarchy, including this object,
            // disappears.
            transform.parent.parent.gameObject.SetActive(false);
            dollReference.GetComponent<Doll_Mouth>().EatSomething();
            dollReference.GetComponentInParent<Doll_Head>().JustEaten();
        }
    }



	public void OverMouth (bool overMouthBool, Collider2D otherCollider) {
		// The doll reference is stored on leaving too, so dollReference holds the last mouth
		// touched.
		dollReference = otherCollider.gameObject;
		if (overMouthBool == true) {
			isOverMouth = true;
		} else if (overMouthBool == false) {
			isOverMouth = false;
		}
	}

} //END SCRIPT
