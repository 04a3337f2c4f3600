/*
 * Each instance drives one GUITexture button: it shows the selected texture while the mouse is
 * held over it and acts on release according to the object's name. In StartScene, the quitBox flag
 * on the quitButton object decides which buttons respond: start, quit, highscores and controls
 * when it is false, and yes and no when it is true. The back and playAgain buttons work in any
 * scene.
 */
using UnityEngine;

public class buttonSelected : MonoBehaviour
{
    public GUITexture button;
    public Texture buttonDefaultTex;
    public Texture buttonSelectedTex;

    public AudioSource audioSource;
    public  AudioClip buttonPressSound;

    public bool quitBox;
	void Start()
    {
       audioSource.clip = buttonPressSound;
      
    }
	
	// Update is called once per frame
	void Update ()
    {
       
        if(Input.GetMouseButton(0) && button.HitTest(Input.mousePosition))
        {
            button.texture = buttonSelectedTex;
        }
        else
        {
            button.texture = buttonDefaultTex;
        }

        if(Application.loadedLevelName == "StartScene")
        {
            // The flag is read from the quitButton object's instance, not from this one, so every
            // button shares a single dialog state.
            if(Input.GetMouseButtonUp(0) && button.HitTest(Input.mousePosition) && GameObject.Find("quitButton").GetComponent<buttonSelected>().quitBox == false)
            {
                if(button.name == "startButton")
                {
                    // Loads the scene that follows the current one in build order.
                    Application.LoadLevel(Application.loadedLevel + 1);
                }
                if(button.name == "quitButton")
                {
                    // Only sets the flag; the yes/no branch is an else, so it cannot respond in
                    // this same frame.
                    quitBox = true;
                    
                }
                if(button.name == "highscoresButton")
                {
                    Application.LoadLevel("highscores");

                }
                if (button.name == "controlsButton")
                {
                    Application.LoadLevel("controls");

                }
                // Plays for any button released in this branch, including buttons with no action.
                audioSource.Play();
            }

            else if (Input.GetMouseButtonUp(0) && button.HitTest(Input.mousePosition) && GameObject.Find("quitButton").GetComponent<buttonSelected>().quitBox == true)
            {
                if (button.name == "noButton")
                {
                    GameObject.Find("quitButton").GetComponent<buttonSelected>().quitBox = false;
                    audioSource.Play();
                }

                if(button.name == "yesButton")
                {
                    Debug.Log("Quit game");
                    Application.Quit();
                    audioSource.Play();
                }
            }
            
        }

        if (Input.GetMouseButtonUp(0) && button.HitTest(Input.mousePosition))
        {
            if (button.name == "backButton")
            {
                Application.LoadLevel("StartScene");
                audioSource.Play();
            }

            if (button.name == "playAgainButton")
            {
                Application.LoadLevel("Scene1");
                audioSource.Play();
            }

        }



    }
   
}
