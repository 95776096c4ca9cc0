using UnityEngine;

/// <summary>
/// The round of a projectile weapon. Weapon hands it damage and force; the first collider it meets
/// loses that damage and is pushed by that force, and the round is removed.
/// </summary>
public class Explosive : MonoBehaviour {
	public int damage;
	public int force;

	void OnTriggerEnter (Collider other) {
		if (other.GetComponent<Health> ()) {
			other.GetComponent<Health> ().ReduceHealth (damage);
		}
		if (other.GetComponent<HealthArcade> ()) {
			other.GetComponent<HealthArcade> ().ReduceHealth (damage);
		}
		if (other.GetComponent<Rigidbody> ()) {
			other.GetComponent<Rigidbody> ().AddForce (transform.forward * force, ForceMode.Impulse);
		}
		Destroy (gameObject);
	}
}
