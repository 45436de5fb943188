// Stand-in for the in-app billing plug-in. It answers unpaid: it offers no purchase and sets no bought item;
// it only records that the billing service was stopped.
using UnityEngine;

public static class IABAndroid
{
	public static bool billing_stopped;

	public static void stopBillingService()
	{
		billing_stopped = true;
		Engine.write("IAB: billing service stopped");
	}
}
