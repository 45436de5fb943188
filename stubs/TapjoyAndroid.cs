// Stand-in for the Tapjoy offer-wall plug-in (an ad service with virtual currency). It opens no store and
// talks to no server: an award is answered on the next frame, as the plug-in answers later from its server.
// It succeeds when the device is online at that moment and fails when it is not, and the outcome comes back
// to the game through two events, as the plug-in calls back into a game.
using System;
using UnityEngine;

public static class TapjoyAndroid
{
	public static event Action<int> succeeded;
	public static event Action failed;

	public static void init(string appId, string secretKey, bool debug) { }

	public static void showVirtualGoods() { Engine.write("Tapjoy: virtual goods store opened"); }

	public static void awardTapPoints(int amount)
	{
		Engine.write("Tapjoy: award " + amount + " points");
		Engine.next_frame(() =>
		{
			if (Application.internetReachability != NetworkReachability.NotReachable) succeeded?.Invoke(amount);
			else failed?.Invoke();
		});
	}
}
