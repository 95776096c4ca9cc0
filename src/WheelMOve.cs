using UnityEngine;

public class WheelMOve : MonoBehaviour {

	public float x;
	public float y;
	public float z;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Follows moveCart's shared flags and turns by x, y, z degrees per second of scaled time.
		if (moveCart.left) {
			transform.Rotate (-x*Time.deltaTime,-y*Time.deltaTime,-z*Time.deltaTime);
		}
		if (moveCart.right) {
			transform.Rotate (x*Time.deltaTime,y*Time.deltaTime,z*Time.deltaTime);
		}
	}
}
