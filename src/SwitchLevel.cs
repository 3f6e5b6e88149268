using UnityEngine;

public class SwitchLevel : MonoBehaviour
{
	// The levels in order, each holding its lvlprefs.
	public GameObject[] levels;
}
