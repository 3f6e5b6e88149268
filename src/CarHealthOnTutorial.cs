/*
 * Sets health once, when a collider named "Body" enters this trigger. Each Player-tagged object's
 * parent RacerControl gets 15, and the trigger collider is then disabled.
 */
using UnityEngine;
using System.Collections;

public class CarHealthOnTutorial : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	

	// Update is called once per frame
	void Update () {

	}
	
	
	void OnTriggerEnter(Collider col) {
		Debug.Log(col.name);
		if (col.gameObject.name == "Body")
		{
			GameObject[] oList = GameObject.FindGameObjectsWithTag("Player");
			foreach (GameObject obj in oList)
			{
				obj.GetComponentInParent<RacerControl>().totalHealth = 15;
			}
			// Runs after the loop, so the entering car ends at 5 even if it is Player-tagged.
			col.GetComponentInParent<RacerControl>().totalHealth = 5;

			gameObject.GetComponent<Collider>().enabled = false;

		}

	}
	
	IEnumerator ShowInstructions()
	{
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(1f);


		yield return new WaitForSeconds(1f);
	}
}
