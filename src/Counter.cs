/*
 * Cycles two objects on a 7.5-second loop of accumulated frame time: bombmanager is active from 0
 * to 3 s and from 5 to 7.5 s, and watermillonmanger from 3 to 5 s.
 */
using UnityEngine;

public class Counter : MonoBehaviour {

	public GameObject bombmanager;

	public GameObject watermillonmanger;
	public float timer;
	// Use this for initialization
	void Start () {
		bombmanager.SetActive (true);
		watermillonmanger.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if (timer >= 3) {
			bombmanager.SetActive (false);
			watermillonmanger.SetActive (true);
		}
		if (timer >= 5) {
			
			bombmanager.SetActive (true);
			watermillonmanger.SetActive (false);
		}
		if (timer >= 7.5f) {
			timer = 0;
		}
	}
}
