/*
 * Shows one of two textures on this object and loads Scene1, depending on whether an object named
 * "LookDetector" is inside its trigger; the trigger callbacks set a flag that Update reads every
 * frame.
 */
using UnityEngine;

public class DetectWhereLooking : MonoBehaviour
{

    public Texture lookHere;
    public Texture pressToBegin;
    private bool lookingAtStartGame = false;
	void Start ()
    {
	
	}
	
	void Update ()
    {
        // The Start button loads the scene whatever the flag holds, while Space works only while
        // the detector is inside.
        if ((Input.GetKeyDown(KeyCode.Space) && lookingAtStartGame) || Input.GetButtonDown("Start"))
        {
            Application.LoadLevel("Scene1");
        }

        if (lookingAtStartGame)
        {
            renderer.material.mainTexture = pressToBegin;
        }
        else if (!lookingAtStartGame)
        {
            renderer.material.mainTexture = lookHere;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "LookDetector")
        {
            lookingAtStartGame = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "LookDetector")
        {
            lookingAtStartGame = false;
        }
    }
}
