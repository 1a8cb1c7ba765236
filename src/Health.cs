/*
 * Mirrors an enemy's health onto two bar objects each physics step, using its AI controller's
 * maximum read once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour {
	public GameObject redPower;
	public GameObject greenPower;
	public GameObject enemy;
	public float currentHealth;
	public float maxHealth = 100f;

	// Use this for initialization
	void Start () {

		maxHealth = enemy.GetComponent<Invector.v_AIController> ().maxHealth;

	}

	void FixedUpdate() {
		currentHealth = enemy.GetComponent<Invector.v_AIController> ().currentHealth;
		if (currentHealth > 0) {
			redPower.transform.localScale = new Vector3 (currentHealth/maxHealth, 0.1f, 0);
			// At 75 of 100 health, red scales to 0.75 and green to -0.25.
			greenPower.transform.localScale = new Vector3 (currentHealth/maxHealth -1, 0.1f, 0);
		
		} 
		else {
			// Zero or negative health pins both bars at their empty ends.
			redPower.transform.localScale = new Vector3 (0, 0.1f, 0);
			greenPower.transform.localScale = new Vector3 (-1, 0.1f, 0);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
