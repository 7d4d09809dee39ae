/*
 * Moves this object up by moveUpBy world units on each MoveButtonUp call.
 */
using UnityEngine;

public class UI_Button_CharacterDrawer : MonoBehaviour {

	public float moveUpBy;

	public void MoveButtonUp()
    {
		transform.position = new Vector3(transform.position.x, transform.position.y + moveUpBy, transform.position.z);
	}


}
