/*
 * Holds a racer's health; both cars start at 10.
 */
using UnityEngine;

public class RacerControl : MonoBehaviour
{
	public int totalHealth;
}
