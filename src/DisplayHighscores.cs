/*
 * Fills three text labels from the saved keys score1 to score3 once at Start, and lets the D key
 * wipe every saved PlayerPrefs entry.
 */
using UnityEngine;

public class DisplayHighscores : MonoBehaviour
{
    public GUIText score1Text;
    public GUIText score2Text;
    public GUIText score3Text;

	
	void Start () 
    {
        // GetInt returns 0 for a missing key, so an unset score and a stored 0 both show as "---".
        if (PlayerPrefs.GetInt("score1") == 0)
        {
            score1Text.text = "1: ---";
        }
        else
        {
            score1Text.text = "1: " + PlayerPrefs.GetInt("score1");
        }
        if (PlayerPrefs.GetInt("score2") == 0)
        {
            score2Text.text = "2: ---";
        }
        else
        {
            score2Text.text = "2: " + PlayerPrefs.GetInt("score2");
        }
        if (PlayerPrefs.GetInt("score3") == 0)
        {
            score3Text.text = "3: ---";
        }
        else
        {
            score3Text.text = "3: " + PlayerPrefs.GetInt("score3");
        }
	}

    void Update()
    {
        // The labels already shown keep their values after deletion until Start runs again.
        if (Input.GetKeyDown("d"))
        {
            //Key used to clear all playerdata. 
            PlayerPrefs.DeleteAll();
            Debug.Log("Player Prefs deleted!!!");
        }
    }
}
