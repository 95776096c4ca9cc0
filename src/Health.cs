using UnityEngine;

/// <summary>
/// Hit points of a level's target. counter is the number of Health targets standing in the loaded
/// level: each counts itself when it wakes and leaves when it is removed or its scene unloads.
/// </summary>
public class Health : MonoBehaviour {
	public static int counter;
	public int health = 50;

	void Awake () {
		counter++;
	}

	void OnDestroy () {
		counter--;
	}

	public void ReduceHealth (int damage) {
		health -= damage;
		if (health <= 0) {
			Destroy (gameObject);
		}
	}
}
