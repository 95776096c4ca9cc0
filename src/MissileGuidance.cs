using UnityEngine;

/// <summary>
/// Steers a missile round: each frame its flight turns toward target. With lockTarget and no target,
/// it takes the nearest active object tagged with one of enemyTags within lockDistance, never its
/// owner.
/// </summary>
public class MissileGuidance : MonoBehaviour {
	public GameObject target;
	public Transform owner;
	public string[] enemyTags;
	public bool lockTarget;
	public float lockDistance;

	void Update () {
		if (!target && lockTarget) {
			float nearest = lockDistance;
			foreach (string enemyTag in enemyTags) {
				foreach (GameObject enemy in GameObject.FindGameObjectsWithTag (enemyTag)) {
					float distance = Vector3.Distance (transform.position, enemy.transform.position);
					if (enemy.transform != owner && distance <= nearest) {
						nearest = distance;
						target = enemy;
					}
				}
			}
		}
		if (target) {
			Rigidbody body = GetComponent<Rigidbody> ();
			transform.forward = target.transform.position - transform.position;
			body.velocity = transform.forward * body.velocity.magnitude;
		}
	}
}
