/*
 * Holds a rival's count of collected checkpoints.
 */
using UnityEngine;

public class OponentController : MonoBehaviour
{
	public int CheckPoint_Collected;
}
