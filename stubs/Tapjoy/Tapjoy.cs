// Stand-in for the Tapjoy ad SDK: no ad network is reachable here, so connecting always fails.
using System;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;

		public static void Connect()
		{
			if (OnConnectFailure != null)
				OnConnectFailure();
		}
	}
}
