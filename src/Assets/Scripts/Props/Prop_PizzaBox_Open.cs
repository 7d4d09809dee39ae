#region  list of namespaces
using UnityEngine;
#endregion
/// <summary>
/// this script is attached to the open pizza box, the parent of the pizza slices
/// </summary>
public class Prop_PizzaBox_Open : MonoBehaviour
{
	public int numberOfServings;
	public bool pizzaIsFinished = false;

	[Header("References to Components")]
	public SpriteRenderer mySpriteRenderer;

	[Header("Sprites for Pizza Box appearance change")]
	public Sprite[] portionSprites;   // element 0 = 1 slice left, element 1 = 2 slices left...

	// a slice was taken out of the box
	public void RemovePortion()
	{
		numberOfServings--;
		if (numberOfServings <= 0)
		{
			pizzaIsFinished = true;
		}
		else if (numberOfServings <= portionSprites.Length)
		{
			mySpriteRenderer.sprite = portionSprites[numberOfServings - 1];
		}
	}

	public void CheckIfPizzaIsFinished()
	{
		if (pizzaIsFinished == true)
		{
			gameObject.SetActive(false);
		}
	}
}
