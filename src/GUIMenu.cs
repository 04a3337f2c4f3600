using UnityEngine;

public class GUIMenu : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnGUI()
    {
       
        // Positioned and sized as fractions of the screen so it scales with resolution.
        if(GUI.Button(new Rect(Screen.width /3, Screen.height/3, Screen.width/2, Screen.height/5), "START"))
        {
            Application.LoadLevel("Scene1");
        }
    }
}
