/*
 * Sets up the play scene from statics chosen in earlier menus. LevelSelection.goToLevel picks the
 * level object, its objectives and the player start position, and GunSelections.GunCount picks the
 * weapon to activate, so each array needs an entry at those indexes. Start places the player;
 * Update then turns on the weapon every frame, applies a level-specific rotation once and enables
 * a drone for some levels.
 */
using UnityEngine;

public class LevelActive : MonoBehaviour {
	public GameObject[] Levels;
	public GameObject[] PlayerWeapons;
	public GameObject[] PlayerPos;
	public GameObject[] PlayerRotation;
	public GameObject Player;
	
	public GameObject[] LevelsObjectives;
	
	public GameObject[] drone;
	
	/// <summary>
	/// False until the first Update, which sets it so the rotation is written only once and the
	/// player can turn freely afterwards.
	/// </summary>
	bool rotationSet;
	void Start () {
		Levels[LevelSelection.goToLevel].SetActive(true);
		LevelsObjectives[LevelSelection.goToLevel].SetActive(true);
		Player.transform.position = PlayerPos[LevelSelection.goToLevel].transform.position;
		
	}
	void Update () {
		
		// Only activates; no weapon is deactivated here, so which one shows depends only on
		// GunCount.
		PlayerWeapons[GunSelections.GunCount].SetActive(true);
		
		// Rotation is applied once, on the first Update, guarded by rotationSet. Levels without a branch
		// keep the player's scene rotation. The mapping is not one to one: levels 12 and 18 both
		// use PlayerRotation[7], and level 14 uses PlayerRotation[2].
		if(!rotationSet)
		{
			rotationSet = true;
			if(LevelSelection.goToLevel == 0 )
			{
				Player.transform.rotation = PlayerRotation[0].transform.rotation;
			}
			if(LevelSelection.goToLevel == 1 )
			{
				Player.transform.rotation = PlayerRotation[1].transform.rotation;
			}
			if(LevelSelection.goToLevel == 2 )
			{
				Player.transform.rotation = PlayerRotation[2].transform.rotation;
			}
			if(LevelSelection.goToLevel == 3 )
			{
				Player.transform.rotation = PlayerRotation[3].transform.rotation;
			}
			if(LevelSelection.goToLevel == 4 )
			{
				Player.transform.rotation = PlayerRotation[4].transform.rotation;
			}
			if(LevelSelection.goToLevel == 5 )
			{
				Player.transform.rotation = PlayerRotation[5].transform.rotation;
			}
			if(LevelSelection.goToLevel == 11 )
			{
				Player.transform.rotation = PlayerRotation[6].transform.rotation;
			}
			if(LevelSelection.goToLevel == 12 )
			{
				Player.transform.rotation = PlayerRotation[7].transform.rotation;
			}
			if(LevelSelection.goToLevel == 14 )
			{
				Player.transform.rotation = PlayerRotation[2].transform.rotation;
			}
			if(LevelSelection.goToLevel == 15 )
			{
				Player.transform.rotation = PlayerRotation[9].transform.rotation;
			}
			if(LevelSelection.goToLevel == 16 )
			{
				Player.transform.rotation = PlayerRotation[10].transform.rotation;
			}
			if(LevelSelection.goToLevel == 17 )
			{
				Player.transform.rotation = PlayerRotation[11].transform.rotation;
			}
			if(LevelSelection.goToLevel == 18 )
			{
				Player.transform.rotation = PlayerRotation[7].transform.rotation;
			}
		}
			// Runs every frame outside the rotation guard: level 5 enables drone 0, level 9 drone
			// 1 and level 11 drone 2, and other levels enable none. The index is goToLevel, so
			// level 5 is the sixth button.
			if(LevelSelection.goToLevel == 5)
			{
				drone[0].SetActive(true);
			}
			if(LevelSelection.goToLevel == 9)
			{
				drone[1].SetActive(true);
			}
			if(LevelSelection.goToLevel == 11)
			{
				drone[2].SetActive(true);
			}

	}
}
