/*
 * Hides the lock object over each level button once that level is unlocked. PlayerPrefs is
 * rechecked every frame, so a newly stored flag takes effect without reloading the menu. Level N
 * is unlocked when the key levelN holds N; nothing here reactivates a lock, and locks needs twenty
 * entries.
 */
using UnityEngine;

public class LockingUnlocking : MonoBehaviour {
	public GameObject[] locks;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Lock/Unlock Levels
		if(PlayerPrefs.GetInt("level1")==1)
		{
			// Keys are 1-based while locks is 0-based: level1 hides locks[0], and level20 hides
			// locks[19].
			locks[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level2")==2)
		{
			locks[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level3")==3)
		{
			locks[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level4")==4)
		{
			locks[3].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level5")==5)
		{
			locks[4].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level6")==6)
		{
			locks[5].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level7")==7)
		{
			locks[6].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level8")==8)
		{
			locks[7].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level9")==9)
		{
			locks[8].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level10")==10)
		{
			locks[9].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level11")==11)
		{
			locks[10].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level12")==12)
		{
			locks[11].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level13")==13)
		{
			locks[12].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level14")==14)
		{
			locks[13].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level15")==15)
		{
			locks[14].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level16")==16)
		{
			locks[15].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level17")==17)
		{
			locks[16].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level18")==18)
		{
			locks[17].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level19")==19)
		{
			locks[18].SetActive(false);
		}
		if(PlayerPrefs.GetInt("level20")==20)
		{
			locks[19].SetActive(false);
		}
	}
}
