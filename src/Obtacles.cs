using UnityEngine;

public class Obtacles : MonoBehaviour
{
    public GameObject Player;
    public Vector2 velocity = new Vector2(-4, 0);
    public float range = 4; //Range of the random vertical offset of the pillar.

    public CreatePillars Pills;    //Script to handle the pillars itself

    private bool _hasPassed = false;
    // Use this for initialization
    void Start()
    {
        // This requires an object named exactly "player" in the scene.
        Player = GameObject.Find("player");
        // Pills is set by CreateObstacle right after Instantiate, so it is assigned before Start
        // runs.
        Pills.highScore = PlayerPrefs.GetInt("HighScore"); //Reset current highscore on level restart. This keeps the old highscore, instead of resetting it. 
        rigidbody2D.velocity = velocity;
        // Random.value is 0 to 1, so the pillar drops 0 to range units and is never raised.
        transform.position = new Vector3(transform.position.x, transform.position.y - range * Random.value, transform.position.z); // Distance from the pillar relative to the range.
    }

    // Update is called once per frame
    void Update()  //Checks whether the pillar has passed the player, then updates the queue and the score once.
    {
        Vector3 pos = transform.position;


        if (pos.x < Player.transform.position.x && !  _hasPassed)
        {
            // The flag is set before counting so each pillar scores only once.
            _hasPassed = true;
            Pills.queue--;
            Pills.score++;
        }

    }
}
