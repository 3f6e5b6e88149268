// Stand-in for the MotionBlur image effect: enabled or not, nothing is drawn.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
}
