using UnityEngine;

/// <summary>
/// The visible bullet of a raycast weapon: flies from where it was spawned to the point of the hit
/// that Weapon hands it, and is removed there.
/// </summary>
public class GenericBullet : MonoBehaviour {
	public RaycastHit target;
	public float speed = 200f;
	public float range = 100f;

	void Start () {
		// A shot that hit nothing has no point to reach: the bullet flies its range straight on.
		if (!target.collider) {
			target.point = transform.position + transform.forward * range;
		}
	}

	void Update () {
		Vector3 way = target.point - transform.position;
		if (way.magnitude <= speed * Time.deltaTime) {
			Destroy (gameObject);
		} else {
			transform.position += way.normalized * speed * Time.deltaTime;
		}
	}
}
