// Stand-in for NGUI's UIEventTrigger: current is the trigger whose event is running, set by the host.
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;
}
