using UnityEngine;

public class Sound : MonoBehaviour
{  

    public GameObject SoundOn;// Sound On Button
    public GameObject SoundOff;// Sound Off Button
    public AudioSource GameSound;// Audio Source

    // Use this for initialization
    void Start()
    {
       
        // On first run the sound flag is stored as 1 (on), but the volume is left at its Inspector
        // value.
        if (PlayerPrefs.HasKey("Sound"))
        {
            bgSoundControl(PlayerPrefs.GetInt("Sound"));

        }
        else
        {
            PlayerPrefs.SetInt("Sound", 1);
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    //Method to control Sound Variable

    public void bgSoundControl(int Snd)
    {
        if (Snd == 1)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            PlayerPrefs.SetInt("Sound", Snd);

        }
        else
        {
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
            PlayerPrefs.SetInt("Sound", Snd);
        }


        // The volume equals the flag, so 1 plays at full volume and 0 mutes.
        GameSound.volume = Snd;// Setting Parameter on Audio Source
    }

}
