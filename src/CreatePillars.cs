using UnityEngine;
using System.Collections;

public class CreatePillars : MonoBehaviour {

   public GameObject pillars;  //pillars objects referenced here
   public int queue;     //Stuff queue
    public int score = 0;     //Score
    public int highScore = 0; //HighScore

    void Start () {
       // create obstacles at certain time,
       InvokeRepeating("CreateObstacle", 2, 2.5f);  
        // Every 2.5 seconds a new pillar apears.
        highScore = PlayerPrefs.GetInt("HighScore"); 
    }
    void onDestroy()
    {
        //Save the highscore.       
        PlayerPrefs.SetInt("HighScore", highScore); 
        PlayerPrefs.Save();
    }
    
    void Update()
    {
       
        // With >=, highScore follows score upward every frame and never goes down here.
        if (score >= highScore)
        {
            highScore = score;
        }
        // This is written every frame, but it only reaches disk on PlayerPrefs.Save or a normal
        // quit.
        PlayerPrefs.SetInt("HighScore", highScore);
       
    }

   void OnGUI ()      //Create a score system that will keep track of your score
   {      
       GUI.color = Color.yellow;
       GUILayout.Label("Position in Queue: " + queue);
       GUILayout.Label("Score: " + score + "\nHighScore: " + highScore);
   }


  void CreateObstacle() //Invoke Repeating simply repeats the entire function. This creates a pillar and  the mulitple new variables that come with it.

    { 
        GameObject go = Instantiate(pillars) as GameObject;
        // Each pillar needs this reference so it can change queue and score when the player passes
        // it.
        go.GetComponent<Obtacles>().Pills = gameObject.GetComponent<CreatePillars>();
        
}
       
  

}
