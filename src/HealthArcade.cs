using UnityEngine;

/// <summary>
/// Hit points of a target in the arcade modes; it is not counted.
/// </summary>
public class HealthArcade : MonoBehaviour {
	public int health = 50;

	public void ReduceHealth (int damage) {
		health -= damage;
		if (health <= 0) {
			Destroy (gameObject);
		}
	}
}
