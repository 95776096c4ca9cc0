/*
 * Each pointer press on this object decrements bulletCounter; Update shows the count every frame
 * and activates LevelFailed once the count reaches zero or below.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BulletControl : MonoBehaviour,IPointerDownHandler {
	public int bulletCounter;
	public Text BuletText;

	public GameObject LevelFailed;

	// Use this for initialization
	void Start () {
		LevelFailed.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		BuletText.text = string.Empty + bulletCounter;
		if (bulletCounter <= 0) {
			LevelFailed.SetActive (true);
		}
	}
	public void OnPointerDown (PointerEventData eventData) {
		bulletCounter--;
	}
}
