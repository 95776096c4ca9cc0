using UnityEngine;

public class big : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        
        // Widens by 12 on x every frame with no limit, so the growth speed follows the frame rate.
        transform.localScale+=new Vector3(12f,0f,0f);
	}
}
