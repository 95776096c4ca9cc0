using UnityEngine;

public class Sound1 : MonoBehaviour {

    public GameObject SoundOn;// Music On Button
    public GameObject SoundOff;// Music Off Button
    public AudioSource GameMusic;// Audio Source

    // Use this for initialization
    void Start()
    {
        // On first run the music flag is stored as 1 (on), but the volume is left at its Inspector
        // value.
        if (PlayerPrefs.HasKey("Music"))
        {
            bgSound(PlayerPrefs.GetInt("Music"));

        }
        else
        {
            PlayerPrefs.SetInt("Music", 1);
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    //Method to control Music Variable

    public void bgSound(int Snd)
    {
        if (Snd == 1)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            PlayerPrefs.SetInt("Music", Snd);

        }
        else
        {
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
            PlayerPrefs.SetInt("Music", Snd);
        }


        // The volume equals the flag, so 1 plays at full volume and 0 mutes.
        GameMusic.volume = Snd;// Setting Parameter on Audio Source
    }
}
