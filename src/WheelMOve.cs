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
		// Follows moveCart's shared flags and turns by x, y, z degrees per frame, not scaled by
		// time.
		if (moveCart.left) {
			transform.Rotate (-x,-y,-z);
		}
		if (moveCart.right) {
			transform.Rotate (x,y,z);
		}
	}
}
