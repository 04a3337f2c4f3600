/*
 * Shows the last saved score from PlayerPrefs with a message picked by the NewHighscore flag, then
 * resets that flag to 0 and saves.
 */
using UnityEngine;

public class DisplayEndScore : MonoBehaviour
{
    public GUIText score;
    public GUIText newHighscore;
	// Use this for initialization
	void Start ()
    {
        score.text = "" + PlayerPrefs.GetInt("score");

        // If the flag holds anything other than 1 or 0, the text set in the scene is left
        // unchanged.
        if (PlayerPrefs.GetInt("NewHighscore") == 1)
        {
            newHighscore.text = "new highscore";
        }

        else if (PlayerPrefs.GetInt("NewHighscore") == 0)
        {
            newHighscore.text = "try again";
        }

        PlayerPrefs.SetInt("NewHighscore", 0);
        PlayerPrefs.Save();
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
