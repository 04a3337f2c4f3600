using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A second row of floor segments placed beside the first at x = xDistanceBetweenPlatformsR. Only
/// the platforms are built and recycled from Start and Update.
/// </summary>
public class RandomLevelGenerator2 : MonoBehaviour
{

    public float recycleOffsetR;
    private Queue<Transform> platformObjectQueueR;
    private Queue<Transform> wallObjectQueueR;

    public Transform platformPrefabR;
    public Transform wallPrefabR;
    private Vector3 platformPosR;
    private Vector3 wallPosR;
    private Transform cloneR;
    private int randomIntR;
    public float zDistanceBetweenWallsR;
    public float xDistanceBetweenPlatformsR;

    // Use this for initialization
    void Start()
    {
      
        createPlatformsR();
    }	

	// Update is called once per frame
	void Update ()
    {
	    recyclePlatformsR();
	}

    /// <summary>
    /// Places ten walls; the spacing is re-rolled after each one, so only the first gap uses the
    /// inspector value.
    /// </summary>
    void createRandomWallsR()
    {
        //create and initializes queue of size 10
        wallObjectQueueR = new Queue<Transform>(10);
        //Set initial position
        wallPosR = wallPrefabR.position;

        
        for (int i = 1; i <= 10; i++)
        {
            //Randomise the int between 0 and 3 included
            randomIntR = Random.Range(0, 4);
            
            //Add the next wall's z position
            wallPosR.z += zDistanceBetweenWallsR;

            //Instantiate the clone of the previous object
            Transform wallR = (Transform)Instantiate(wallPrefabR, wallPosR, Quaternion.identity);
            randomifyWallsR(randomIntR, wallR);
            wallR.transform.position = wallPosR;
            // Integer range, so the next gap is 20 to 34 units.
            zDistanceBetweenWallsR = Random.Range(20, 35);

            //Add object to the queue
            wallObjectQueueR.Enqueue(wallR);
        }
        

    }

    void recycleWallsR()
    {
        if (wallObjectQueueR.Peek().localPosition.z + recycleOffsetR < PlayerScript.distanceTravelled)
        {
            //Randomify wall variables
            randomIntR = Random.Range(0, 4);

            //Dequeue first object in queue and set its pos to wallPosR
            cloneR = wallObjectQueueR.Dequeue();
            randomifyWallsR(randomIntR, cloneR);
            
            //Randomify wall positions with new z positions
            wallPosR.z += zDistanceBetweenWallsR;
            cloneR.transform.position = wallPosR;
            zDistanceBetweenWallsR = Random.Range(20, 35);
            //Enqueue that object to the queue
            wallObjectQueueR.Enqueue(cloneR);
            
        }
    }

    /// <summary>
    /// Same lane rule as RandomLevelGenerator: the left edge sits on lane i, and lane 3 keeps walls
    /// within x 3 to 5.
    /// </summary>
    void randomifyWallsR(int laneR, Transform wallR)
    {
        // Looked up by name on every call, so an object named Walls must exist whenever a wall is
        // placed.
        GameObject WallsR = GameObject.Find("Walls");
        randomIntR = Random.Range(1, 4);
        //Assigns the wall's position and scale depending on what random int is
        for (int i = 0; i <= 2; i++)
        {
            if (laneR == i)
            {
                wallPosR.x = randomIntR / 2.0f + i;
                wallR.localScale = new Vector3(randomIntR, 5.0f, 1.0f);
                wallR.parent = WallsR.transform;
                return;
            }
        }
        //don't add walls that are larger than one platform spaces each
        if (randomIntR <= 2)
        {
            wallPosR.x = randomIntR / 2.0f + 3.0f;
            wallR.localScale = new Vector3(randomIntR, 5.0f, 1.0f);

        }
        if (randomIntR == 3)
        {
            wallPosR.x = 4.5f;
            wallR.localScale = new Vector3(1.0f, 5.0f, 1.0f);

        }
        wallR.parent = WallsR.transform;
    }

    void createPlatformsR()
    {

        
        //create queue of 7 spaces
        platformObjectQueueR = new Queue<Transform>(7);

        

        //Set initial position for platform
        platformPosR = transform.localPosition;

        //Looks for the object named Platforms
        GameObject PlatformsR = GameObject.Find("Platforms");

        // Sets the lateral offset of this row before the loop, so every segment shares it.
        platformPosR.x = xDistanceBetweenPlatformsR;

        for (int i = 1; i <= 7; i++)
        {
            //add platform
            Transform objR = (Transform)Instantiate(platformPrefabR);

            objR.parent = PlatformsR.transform;
            objR.localPosition = platformPosR;
            platformPosR.z += objR.localScale.z;
            platformObjectQueueR.Enqueue(objR);

        }
    }

    void recyclePlatformsR()
    {
        //Receycle platforms if it hits the right position
        // Compares local z with the player's distance, so the Platforms parent must share that z
        // origin.
        if (platformObjectQueueR.Peek().localPosition.z + recycleOffsetR < PlayerScript.distanceTravelled)
        {
            //Dequeue first object in queue and set its pos to platformPosR
            cloneR = platformObjectQueueR.Dequeue();
            cloneR.localPosition = platformPosR;

            //Add new pos's z to continue pattern
            platformPosR.z += platformPrefabR.transform.localScale.z;
            //Enqueue that object to the queue
            platformObjectQueueR.Enqueue(cloneR);

        }
    }

    
}
