using UnityEngine;

/// <summary>
/// Two sources take turns: once the playing clip passes 70 percent, the other starts a new random
/// clip, so tracks overlap.
/// </summary>
public class RandomMusicGenerator : MonoBehaviour {

    public AudioClip[] sounds;

    public AudioSource source1;
    public AudioSource source2;
    public AudioSource source3; //for collectable sound effect

    private float percentOfClipPlayed;
    
    /// <summary>
    /// False while source1 is the current track, true while source2 is.
    /// </summary>
    private bool soundSwap;
    private bool collectableSound;

    public bool mute;
    public Texture muted;
    public Texture unmuted;

    public GUITexture musicGUIButton;

    

 void Start()
        {
            // A missing "muted" key reads as 0, so a first run starts unmuted.
            if (PlayerPrefs.GetInt("muted") == 1)
            {
                mute = true;
                musicGUIButton.texture = muted;
            }
            else
            {
                mute = false;
                musicGUIButton.texture = unmuted;
            }
            //set which sound clip plays first
            percentOfClipPlayed = 0.7f;
            //Standard AudioSource code
            source1.clip = sounds[Random.Range(0, sounds.Length)];
            if (!mute)
            {
                source1.Play();
            }
            //Need to preload second audio source
            //To avoid odd performance and having to hard code it into the Update()//
            source2.clip = sounds[Random.Range(0, sounds.Length)];
            source3.clip = sounds[Random.Range(0, sounds.Length)];
        }	
	
void Update()
{
    
    if (!mute)
    {
        // Example: with a 120 s clip, the other source starts at 84 s.
        if (source1.time > (source1.clip.length * percentOfClipPlayed) && soundSwap == false)
        {
           
            //Set clip for the next audio source on time then play
            soundSwap = true;
            source2.clip = sounds[Random.Range(0, sounds.Length)];
            source2.Play();
        }

        if (source2.time > (source2.clip.length * percentOfClipPlayed) && soundSwap == true)
        {

            //Set clip for the next audio source on time then play
            soundSwap = false;
            source1.clip = sounds[Random.Range(0, sounds.Length)];
            source1.Play();
        }


        // Cuts the pickup sound after its first tenth.
        if (source3.time > (source3.clip.length * 0.1) && collectableSound == true)
        {
            source3.Stop();
            collectableSound = false;
        }
    }


    // Stops all sources on every muted frame, so nothing can keep playing while muted.
    if (mute)
    {
        
        source1.Stop();
        source2.Stop();
        source3.Stop();
        
    }

    // The toggle is saved at once so it persists across scenes and restarts.
    if (Input.GetMouseButtonUp(0) && musicGUIButton.HitTest(Input.mousePosition))
    {

        if (mute)
        {
            source1.clip = sounds[Random.Range(0, sounds.Length)];
            source1.Play();
            soundSwap = false;
            musicGUIButton.texture = unmuted;
            PlayerPrefs.SetInt("muted", 0);
        }
        else
        {
            musicGUIButton.texture = muted;
            PlayerPrefs.SetInt("muted", 1);
        }
        mute = !mute;
        PlayerPrefs.Save();
    }
}

//Used for the collectable sound effect

public void playCollectableSound()
{
    // Ignored while muted, so no pickup sound plays.
    if (!mute)
    {
        Debug.Log("collectable sound");
        collectableSound = true;
        source3.clip = sounds[Random.Range(0, sounds.Length)];
        source3.Play();
    }
}
}
