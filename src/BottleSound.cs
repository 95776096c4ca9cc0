using UnityEngine;
using UnityEngine.UI;

public class BottleSound : MonoBehaviour
{
    public GameObject Sound;

    // Use this for initialization
    
    void Start()
    {
        // The scene must contain an object named "Sound" with an AudioSource.
        Sound = GameObject.Find("Sound");
        // It plays only when the "Sound" setting is 1.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            Sound.GetComponent<AudioSource>().Play();
        }
    
    }
    
    // Update is called once per frame
    void Update()
    {

    }
}
