using UnityEngine;
using System.IO;

public class writeToFile : MonoBehaviour
{
    private string path = "playData.txt";

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Rewrites playData.txt every frame, so it only ever holds this one line.
        using (TextWriter tw = new StreamWriter(path))
        {
            tw.WriteLine("Test \n");
        }
	}
}
