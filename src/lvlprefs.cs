/*
 * Holds a level's ring total, set per level by Level.Build.
 */
using UnityEngine;

public class lvlprefs : MonoBehaviour
{
	public int totalRings;
}
