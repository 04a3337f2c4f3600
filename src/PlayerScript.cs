/*
 * Each frame it dims the player light, moves the player forward at actualSpeed with sideways key,
 * touch and axis steering, applies gravity, raises speed by distance band and shows the score.
 * Hitting a wall or dropping below y -50 ends the run: the score is placed into a three-slot high
 * score table in PlayerPrefs and ScoreScene is loaded. Touching a collectable deactivates it,
 * brightens the light and plays a sound through RandomMusicGenerator. distanceTravelled is static
 * so other scripts can read it without a reference.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public float actualSpeed;

    /// <summary>
    /// Only y is changed, by gravity each frame, and this class never resets it, so the vertical
    /// velocity keeps growing downward during a run.
    /// </summary>
    private Vector3 moveDirection = Vector3.zero;
    public float jumpSpeed;
    public float gravity;

    private int score;
    public GUIText scoreGUI;

    public GUITexture musicGUIButton;
   
    /// <summary>
    /// Static, so RandomLevelGenerator can read it; Start clears it for each run.
    /// </summary>
    public static float distanceTravelled;
    public Vector3 spawnPoint;

    public static bool startGame;

    public GameObject player;
    public GameObject musicObj;

    public Light playerLight;

    /// <summary>
    /// Set when x leaves the platform range and never cleared in this class, so sideways steering
    /// stays off for the rest of the run.
    /// </summary>
    public bool playerFell;
    


	void Start ()
    {
        musicObj = GameObject.Find("Music");

        score = 0;
        distanceTravelled = 0;
        // Starts each run at 0 so DisplayEndScore shows "try again" unless manageHighscores sets
        // it to 1.
        PlayerPrefs.SetInt("NewHighscore", 0);
        
	}
	
	void Update ()
    {
        lowerPlayerLight();    
        movePlayer();

        detectIfPlayerOffPlatform();
             
        changePlayerSpeed();

        distanceTravelled = transform.localPosition.z;    // distance traveled by the player
     
        // The cast applies before the division: z 57.9 becomes 57, then integer division gives 5.
        score = (int)transform.position.z/10;   //calcutale score

        if(player.transform.position.y < -50)   // if player has fallen far, end the run
        {
            resetPlayer();
        }

        // movePlayer has already applied gravity this frame, so below y -2 it is applied twice and
        // the fall speeds up twice as fast.
        if (player.transform.position.y < -2)   // if player falls, accelerate falling
        {
            moveDirection.y -= gravity * Time.deltaTime;
        }

        scoreGUI.text = "" + score;
    }

    private void resetPlayer()
    {
        // Two hits in one frame would otherwise enter the same score twice.
        if (!Application.isLoadingLevel)
        {
            manageHighscores();
            Application.LoadLevel("ScoreScene");
        }
    }

    private void movePlayer()
    {
        CharacterController controller = GetComponent<CharacterController>(); // move player forward

        // SimpleMove takes a speed in units per second and applies its own gravity; the Move call
        // at the end adds the accumulated vertical velocity.
        controller.SimpleMove(new Vector3(0, 0, actualSpeed));

        if (playerFell == false)
        {
        // move player left and right
        if (Input.GetKey("a") || Input.GetKey(KeyCode.LeftArrow))
        {
            controller.transform.Translate(-0.1f, 0, 0);

        }
        if (Input.GetKey("d") || Input.GetKey(KeyCode.RightArrow))
        {
            controller.transform.Translate(0.1f, 0, 0);

        }

        // Touch steering is skipped while the mouse is held over the music button, so tapping that
        // button doesn't also steer. The left half of the screen steers left and the right half
        // steers right.
        if (Input.touchCount > 0 && !(Input.GetMouseButton(0) && musicGUIButton.HitTest(Input.mousePosition)))
        {
            Touch touch = Input.GetTouch(0);

            if (touch.position.x <= Screen.width / 2)
            {

                controller.transform.Translate(-0.08f, 0, 0);
            }
            if (Input.GetTouch(0).position.x > Screen.width / 2)
            {
                controller.transform.Translate(0.08f, 0, 0);
            }

        }
        // Axis steering is added on top of the key and touch steering in the same frame.
        controller.transform.Translate(Input.GetAxis("Horizontal") * .1f, 0, 0);
        }
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }

    void OnControllerColliderHit(ControllerColliderHit collision)
    {
        if (collision.gameObject.tag == "wall")
        {
            Debug.Log("Hit wall");
            resetPlayer();
        }

        if (collision.gameObject.tag == "collectable")
        {
           
            collision.gameObject.SetActive(false);
            

            // The check comes before the increase, so intensity can reach just under 1.8 (for
            // example 1.3 becomes 1.7).
            if (playerLight.intensity < 1.4f)
            {
                playerLight.intensity += 0.4f;
            }

            musicObj.GetComponent<RandomMusicGenerator>().playCollectableSound();
        }

    }

    void lowerPlayerLight()
    {
        // Frame-rate independent: the light loses 0.05 per second, e.g. 1.0 takes 20 s to reach 0
        // without collectables.
        playerLight.intensity -= 0.05f * Time.deltaTime;
    }
    
    void detectIfPlayerOffPlatform()
    {
        Vector3 playerPos = player.transform.position;

        // The walkable platform spans x -0.3 to 5.3.
        if(playerPos.x < -0.3f || player.transform.position.x > 5.3f)
        {
            playerFell = true;
        }
    }

    void changePlayerSpeed()
    {
        // Speed is only set inside these 50-unit windows and holds between them; e.g. at z 120 it
        // becomes 14 and stays 14 until z passes 200.
        if (distanceTravelled > 100 && distanceTravelled < 150)
        {
            actualSpeed = 14;
        }

        if(distanceTravelled > 200 && distanceTravelled < 250)
        {
            actualSpeed = 17;
        }

        if (distanceTravelled > 300&& distanceTravelled < 350)
        {
            actualSpeed = 23;
        }

        if (distanceTravelled > 400&& distanceTravelled < 450)
        {
            actualSpeed = 25;
        }

        if (distanceTravelled > 500 && distanceTravelled < 550)
        {
            actualSpeed = 28;
        }

        if (distanceTravelled > 600 && distanceTravelled < 650)
        {
            actualSpeed = 30;
        }

        if (distanceTravelled > 700 && distanceTravelled < 750)
        {
            actualSpeed = 32;
        }

        // Between 750 and 1200 no window matches, so speed stays at 32.
        if (distanceTravelled > 1200 && distanceTravelled < 1250)
        {
            actualSpeed = 34;
        }

        if (distanceTravelled > 1400 && distanceTravelled < 1450)
        {
            actualSpeed = 36;
        }

        if (distanceTravelled > 1600 && distanceTravelled < 1650)
        {
            actualSpeed = 38;
        }

        // (distance/10) % 5 <= 2 only holds near 1650 to 1670, so the +0.5 applies on every frame
        // in that span, capped below 49.
        if (distanceTravelled > 1650 && distanceTravelled < 1700 && ((distanceTravelled/10) % 5) <= 2 && actualSpeed < 49)
        {
            actualSpeed += 0.5f;
        }
    }
    

    /// <summary>
    /// Inserts score into the descending table score1, score2, score3 and shifts lower entries
    /// down; e.g. 50/30/10 with score 40 becomes 50/40/30. A tie doesn't rank above the existing
    /// entry, and unset keys read as 0, so a score of 0 never enters the table.
    /// </summary>
    private void manageHighscores()
    {
        
        if (score > PlayerPrefs.GetInt("score1"))
        {
            PlayerPrefs.SetInt("score3", PlayerPrefs.GetInt("score2"));
            PlayerPrefs.SetInt("score2", PlayerPrefs.GetInt("score1"));
            PlayerPrefs.SetInt("score1", score);
            PlayerPrefs.SetInt("NewHighscore", 1);
        }

        else if (score <=  PlayerPrefs.GetInt("score1") && score > PlayerPrefs.GetInt("score2"))
        {
            PlayerPrefs.SetInt("score3", PlayerPrefs.GetInt("score2"));
            PlayerPrefs.SetInt("score2", score);
            PlayerPrefs.SetInt("NewHighscore", 1);
        }

        else if (score <= PlayerPrefs.GetInt("score2") && score > PlayerPrefs.GetInt("score3"))
        {
            PlayerPrefs.SetInt("score3", score);
            PlayerPrefs.SetInt("NewHighscore", 1);
        }

        // Written whatever the outcome, so DisplayEndScore can show it.
        PlayerPrefs.SetInt("score", score);
        PlayerPrefs.Save();
    }
}
