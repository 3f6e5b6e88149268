using UnityEngine;
using TapjoyUnity;

public class TapjoyEventHandler : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Handlers are only attached once Start runs, so a connect result raised before then is
		// not logged.
		Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		Tapjoy.OnConnectFailure += HandleConnectFailure;		
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	// The event handlers, when a success or failure event occurs the corresponding 
	// event handler will be called
	public void HandleConnectSuccess ()
	{
		Debug.Log ("Tapjoy Connect Success");	
	}
	
	public void HandleConnectFailure ()
	{
		Debug.Log ("Tapjoy Connect Failure");
	}
}
