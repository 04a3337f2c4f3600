/*
 * On start, clears PlayerScript's static startGame flag.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{

    void Start ()
    {
        PlayerScript.startGame = false;
	}
	
	void Update () 
    {
        
    }
	

}
