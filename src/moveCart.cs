/*
 * Slides this object along its local x axis at speed units per second and flips direction when it
 * enters a trigger tagged left or right.
 */
using UnityEngine;

public class moveCart : MonoBehaviour {

	public float speed;
	/// <summary>
	/// Static, so all instances share one direction, and Start resets it to left.
	/// </summary>
	public static bool left=false;
	public static bool right=false;
	// Use this for initialization
	void Start () {
		left = true;
		right = false;
	}


	// Update is called once per frame
	void Update () {
		if (right) {
			transform.Translate (speed*Time.deltaTime,0,0);
		}
		if (left) {
			transform.Translate (-speed*Time.deltaTime,0,0);
		}
	}

	void OnTriggerEnter(Collider hit){
		if (hit.gameObject.tag == "left") {
			right = true;
			left = false;
		}
		if (hit.gameObject.tag == "right") {
			right = false;
			left = true;
		}
	}
}
