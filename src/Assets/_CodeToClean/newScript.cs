/*
 * Holds an integer prop number; Start does nothing.
 */
using UnityEngine;

public class newScript : MonoBehaviour
{

    public int propNumber;

    void Start()
    {
        
    }

}
