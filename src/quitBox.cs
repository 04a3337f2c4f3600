using UnityEngine;

/// <summary>
/// Moves this box into view while the quitButton's quitBox flag is set and out of view otherwise.
/// </summary>
public class quitBox : MonoBehaviour
{
    private GameObject quitButton;
	// Use this for initialization
	void Start ()
    {
        quitButton = GameObject.Find("quitButton");
	}
	
	// Update is called once per frame
	void Update () {
	
        // Reads the flag every frame, so opening and closing the box needs no other call.
        if(quitButton.GetComponent<buttonSelected>().quitBox == true)
        {
            gameObject.transform.position = new Vector3(0, -0.06f, 2);
        }

        else
        {
            gameObject.transform.position = new Vector3(0, -2, 0);
        }

	}
}
