using UnityEngine;

public class UI_Button_CharacterDrawer : MonoBehaviour {

	public float moveUpBy;

	public void MoveButtonUp()
    {
		Vector3 moveUpTo = new Vector3(transform.position.x, transform.position.y + moveUpBy, transform.position.z);
		transform.position = moveUpTo;
	}


}
