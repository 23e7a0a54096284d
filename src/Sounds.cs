using UnityEngine;

public class Sounds : MonoBehaviour {

    public AudioClip jumpSound;

	// Update is called once per frame
    void Update () {
            // Only the space key plays this sound, so mouse jumps are silent.
            if (Input.GetKeyUp("space")){
                audio.clip = jumpSound;
                audio.Play();
        	}
	}
}
