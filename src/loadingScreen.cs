using UnityEngine;

/// <summary>
/// Draws a full-screen texture while a level is loading.
/// </summary>
public class loadingScreen : MonoBehaviour 
{
	public bool loadingOn;
	public Texture2D loadingScreenTex;

	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnGUI()
	{

		// Scales GUI units to the screen, so the 1024x768 box below covers the screen exactly.
		Vector3 scale = new Vector3 (Screen.width/1024f, Screen.height/768f, 1);
		if (loadingOn)
		{
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity,scale);
			GUI.depth = -10;
			GUI.Box (new Rect(0,0,1024,768), loadingScreenTex);

		}

		// The flag is set after drawing, so the texture shows one GUI pass later than loading
		// begins.
		if(!Application.isLoadingLevel)
		{
			loadingOn = false;
		}
		
		else if (Application.isLoadingLevel)
		{
			loadingOn = true;
		}
	}
}
