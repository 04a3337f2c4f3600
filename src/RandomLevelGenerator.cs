using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps a fixed pool of floor segments, walls and pickups and moves the one furthest behind back
/// to the front, so nothing is created after Start.
/// </summary>
public class RandomLevelGenerator : MonoBehaviour
{

    /// <summary>
    /// How far an object's z may fall behind the player's distance before it is moved ahead again.
    /// </summary>
    public float recycleOffset;
    private Queue<Transform> platformObjectQueue;
    private Queue<Transform> wallObjectQueue;
    private Queue<Transform> collectableObjectQueue;
    private GameObject Walls;
    private GameObject Platforms;
    private GameObject Collectables;

    public Transform platformPrefab;
    public Transform wallPrefab;
    public Transform collectablePrefab;
    private Vector3 platformPos;
    private Vector3 wallPos;
    private Vector3 collectablePos;
    private Transform clone;
    private int randomInt;
    /// <summary>
    /// Overwritten by getNewWallDistance after every wall is placed, so the inspector value only
    /// spaces the first wall.
    /// </summary>
    public float zDistanceBetweenWalls;
    public List<int> wallDistanceValues; //containes array of numbers between 1 and 10. used the enable the game to recognise the patter of difficulty
    private int wallDistDifficultyNumber;    //rule for getDifficultyNumber

    // Use this for initialization
    void Start()
    {
        // These objects are looked up by name and used as parents, so the scene must contain them
        // before Start.
        Walls = GameObject.Find("Walls");
        Platforms = GameObject.Find("Platforms");
        Collectables = GameObject.Find("Collectables");
        createPlatforms();
        createRandomWallsAndCollectables();
    }	
	// Update is called once per frame
	void Update ()
    {
	    // Each call moves at most one platform, one wall and one pickup, so recycling relies on
	    // the player not outrunning one object per frame.
	    recyclePlatforms();
        recycleRandomWallsAndCollectables();
	}

    /// <summary>
    /// Places ten walls and ten pickups ahead of their prefab positions, each advanced by the
    /// current spacing.
    /// </summary>
    void createRandomWallsAndCollectables()
    {
        //create and initializes queue of size 10
        wallObjectQueue = new Queue<Transform>(10);
        //Set initial position
        wallPos = wallPrefab.position;

        //create and initializes queue of size 10
        collectableObjectQueue = new Queue<Transform>(10);
        //Set initial position
        collectablePos = collectablePrefab.position;

        for (int i = 1; i <= 10; i++)
        {
           //Randomise the int between 0 and 3 included
            randomInt = Random.Range(0, 4);

            //Instantiate at wallPos and store in wall
            wallPos.z += zDistanceBetweenWalls;
            // randomifyWalls picks the lane by writing wallPos.x, so the position is set again
            // after it.
            Transform wall = (Transform)Instantiate(wallPrefab, wallPos, Quaternion.identity);
            //get status of walls, then randomise scale and then set parent
            randomifyWalls(randomInt, wall);
            //Set instantiated position
            wall.transform.position = wallPos;

            //Randomise collactable position 
            collectablePos.x = Random.Range(0.0f, 5.0f);
            if (i == 1)
            {
                // Only the first pickup moves half a gap, which keeps the pickups offset by half a
                // spacing from the steps the walls take.
                collectablePos.z += zDistanceBetweenWalls/2;
            }
            else
            {
                collectablePos.z += zDistanceBetweenWalls;
            }

            Transform collectable = (Transform)Instantiate(collectablePrefab, collectablePos, Quaternion.identity);
            collectable.parent = Collectables.transform;
            collectable.transform.position = collectablePos;
            decideIfVisible(collectable);
            
            collectableObjectQueue.Enqueue(collectable);
            // Called after the pickup is placed, so this new spacing applies to the next wall and
            // pickup, not these.
            getNewWallDistance();
            //Add wall to queue
            wallObjectQueue.Enqueue(wall);


        }


    }

    void recycleRandomWallsAndCollectables()
    {
        // Only the oldest wall is checked; local z is compared with the player's distance, so both
        // must use the same z origin.
        if (wallObjectQueue.Peek().localPosition.z + recycleOffset < PlayerScript.distanceTravelled)
        {
          //Randomify wall variables
            randomInt = Random.Range(0, 4);

            //Dequeue first object in queue and set its pos to wallPos
            clone = wallObjectQueue.Dequeue();
            // randomifyWalls sets wallPos.x here, before z is advanced and the position applied
            // below.
            randomifyWalls(randomInt, clone);
            
            //Randomify wall positions with new z positions
            wallPos.z += zDistanceBetweenWalls;
            clone.transform.position = wallPos;
            getNewWallDistance();
            Debug.Log(zDistanceBetweenWalls);
            //Enqueue that object to the queue
            clone.GetComponent<PlayerDistanceFromWall>().distanceLogged = false;
            wallObjectQueue.Enqueue(clone);
            
        }
        if (collectableObjectQueue.Peek().localPosition.z + recycleOffset < PlayerScript.distanceTravelled)
        {
            //Dequeue first object in queue and set its pos to collectablePos
            clone = collectableObjectQueue.Dequeue();
            clone.localPosition = collectablePos;
            //Randomize collectable position with the added x and z positions since the wall was created
            collectablePos.x = Random.Range(0.0f, 5.0f);
            collectablePos.z += zDistanceBetweenWalls;

            clone.localPosition = collectablePos;
            decideIfVisible(clone);
            //Enqueue that object to the queue
            collectableObjectQueue.Enqueue(clone);
        }
        
        
        
        
    }

    /// <summary>
    /// Lanes 0 to 2 get a wall 1 to 3 wide whose left edge sits on the lane. Example: lane 1, width
    /// 2 gives x = 2.0, spanning 1 to 3. Lane 3 keeps walls within x 3 to 5; width 3 becomes width
    /// 1 at x = 4.5.
    /// </summary>
    void randomifyWalls(int lane, Transform wall)
    {
        // Integer Random.Range excludes the maximum, so the width is 1, 2 or 3. This also
        // overwrites the randomInt field, which is why callers pass their lane as an argument.
        randomInt = Random.Range(1, 4);

        //Assigns the wall's position and scale depending on what random int is
        for (int i = 0; i <= 2; i++)
        {
            if (lane == i)
            {
                wallPos.x = randomInt / 2.0f + i;
                wall.localScale = new Vector3(randomInt, 5.0f, 1.0f);
                wall.parent = Walls.transform;
                return;
            }
        }
        //don't add walls that are larger than one platform spaces each
        if (randomInt <= 2)
        {
            wallPos.x = randomInt / 2.0f + 3.0f;
            wall.localScale = new Vector3(randomInt, 5.0f, 1.0f);

        }
        if (randomInt == 3)
        {
            wallPos.x = 4.5f;
            wall.localScale = new Vector3(1.0f, 5.0f, 1.0f);

        }
        wall.parent = Walls.transform;
    }

    /// <summary>
    /// Lays seven segments end to end, advancing z by each one's depth. platformPos ends just past
    /// the last one, where the next recycled segment goes.
    /// </summary>
    void createPlatforms()
    {
        //create queue of 7 spaces
        platformObjectQueue = new Queue<Transform>(7);
        //Set initial position for platform
        platformPos = transform.localPosition;
        for (int i = 1; i <= 7; i++)
        {
            //Instantiate the number of platforms in the beginning and then enqueue
            Transform obj = (Transform)Instantiate(platformPrefab);
            obj.parent = Platforms.transform;
            obj.localPosition = platformPos;
            platformPos.z += obj.localScale.z;
            platformObjectQueue.Enqueue(obj);

        }
    }

    void recyclePlatforms()
    {
        //Receycle platforms if it hits the right position
        if (platformObjectQueue.Peek().localPosition.z + recycleOffset < PlayerScript.distanceTravelled)
        {
            //Dequeue first object in queue and set its pos to platformPos
            clone = platformObjectQueue.Dequeue();
            // The segment that fell behind is moved to the front end of the row.
            clone.localPosition = platformPos;

            //Add new pos's z to continue pattern
            platformPos.z += platformPrefab.transform.localScale.z;
            //Enqueue that object to the queue
            platformObjectQueue.Enqueue(clone);

        }
    }

    /// <summary>
    /// Sums the first ten entries once the list holds ten or more, then empties it. Fewer give -1.
    /// </summary>
    int getDifficultyNumber()    //rule
    {
        
        if (wallDistanceValues.Count >= 10)
        {
            int total = 0;
            for (int i = 0; i < 10; i++)
            {               
                total = total + wallDistanceValues[i];   //add them all up
                
            }
            
            Debug.Log("Total value: "+total);
            wallDistanceValues.Clear();
            return total;
        }
        return -1;
        
    }

    void getNewWallDistance()
    {
        int difficultyNumber = getDifficultyNumber();
        // -1 means no new total yet, so the last total is kept.
        if (difficultyNumber != -1)
        {
            wallDistDifficultyNumber = difficultyNumber;
        }     
        
            if (wallDistDifficultyNumber > 0)
            {
               if( wallDistDifficultyNumber <= 15)
               {
                   zDistanceBetweenWalls = Random.Range(17, 22);
               }
               if (wallDistDifficultyNumber >= 15 && wallDistDifficultyNumber <= 25)
               {
                   zDistanceBetweenWalls = Random.Range(11, 17);
               }
               if (wallDistDifficultyNumber >= 25 && wallDistDifficultyNumber <= 30)
               {
                   zDistanceBetweenWalls = Random.Range(5, 11);
               }
            }
            else
            {
                zDistanceBetweenWalls = Random.Range(25, 30);
            }
    }

    /// <summary>
    /// Integer Random.Range(1, 10) yields 1 to 9, so values 1 to 3 make roughly one pickup in three
    /// visible.
    /// </summary>
    void decideIfVisible(Transform obj)
    {
        int random           = Random.Range(1, 10);
        if (random <= 3)
        {
            obj.gameObject.SetActive(true);
        }
        else
        {
            obj.gameObject.SetActive(false);
       }

    }

}
