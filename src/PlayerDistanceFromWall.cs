/*
 * Records once how far sideways the player was from this wall's edge at the moment the player
 * reaches the wall's z position, and appends that rounded value to RandomLevelGenerator's
 * wallDistanceValues list.
 */
using UnityEngine;

public class PlayerDistanceFromWall : MonoBehaviour
{
    private GameObject player;
    private GameObject randomLevelGenerator;
    public float distance;
    public bool distanceLogged;
	// Use this for initialization
	void Start ()
    {
        player = GameObject.Find("Player");
        randomLevelGenerator = GameObject.Find("RandomLevelGenerator");
        distanceLogged = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        checkDistanceFromPlayer();
	}

    void checkDistanceFromPlayer()
    {

        Vector3 playerPos = player.transform.position;
        if (playerPos.z >= this.transform.position.z && distanceLogged == false)
        {
            distance = this.transform.position.x - player.transform.position.x;
            distance = Mathf.Abs(distance);

            // Measured from the wall's side rather than its centre; e.g. centre x 3, scale 2,
            // player x 0.5 gives |2.5| - 1 = 1.5, stored as (int)1.5 + 1 = 2.
            distance -= this.transform.localScale.x / 2;


            randomLevelGenerator.GetComponent<RandomLevelGenerator>().wallDistanceValues.Add((int)distance + 1);
            // Keeps later frames past the wall from adding more entries.
            distanceLogged = true;
        }
    }
}
