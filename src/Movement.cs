using UnityEngine;
using System.Collections;

public class Movement : MonoBehaviour {


    public AudioClip murlocSound;    //Sounds 
    public AudioClip the_clans_join;

    public Texture myTexture;

    public Vector2 jump = new Vector2(0, 300);    //Movement Addforce will use this variable
   public CreatePillars Pills;               //Another verion of Pills
    bool dying;


    void Update()       //Each update will check to see if the spacebar has been pressed, based from Unity's Library
    {
        // The keyboard jumps on key release and the mouse jumps on button press.
        if (Input.GetKeyUp("space") || Input.GetMouseButtonDown(0))
        {
            // Zeroing the velocity first makes every jump the same height, however fast the player
            // was falling.
            rigidbody2D.velocity = Vector2.zero; //this resets the velocity of the player. simply just a 0 velocity change on the rigidbody
            rigidbody2D.AddForce(jump); // using the vector 2 (0,300) adds as much force to the player every space-press. 
        }
        // Screen points are pixels from the bottom-left, so a y outside 0 to Screen.height means
        // the player is off screen vertically.
        Vector2 pos = Camera.main.WorldToScreenPoint(transform.position); //this decides if the player should die if the player is too high or too low & bugs out.
        if ((pos.y > Screen.height || pos.y < 0) && !dying) StartCoroutine(Die());       //This calculates with the Camera World Position and Screen height. If the player,exceeds either (like an out of bounds test program) they'll die.
       
        if (Input.GetKeyDown("escape")) //this will quit the applcation as long as the ESC key is pressed.
            Application.Quit();
    }
    void OnCollisionEnter2D (Collision2D other) //This will initialize the collision detection, as long as there is a collision the timer for the restart will be activated. 
    {
        // Any collision counts, not only pillars.
        audio.PlayOneShot(murlocSound); //If there is something on a collision at all the player hits an object; play the Muric Murloc sound and wait 2 seconds before resetting the game. 
        StartCoroutine(Die()); 

    }
    IEnumerator Die()
    {
        dying = true;
        // Reloading the scene resets score and queue, while the high score is read back from
        // PlayerPrefs.
        yield return new WaitForSeconds(2);
        Application.LoadLevel(Application.loadedLevel);  //restarts level when player touches an object. 
    }



}
