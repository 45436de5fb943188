// Stand-in for the RevMob ad plug-in: a popup is only written to the output and counted.
using UnityEngine;

namespace RevMob
{
	public static class SDK
	{
		public static int popups;

		public static void ShowPopup(string appId)
		{
			popups++;
			Engine.write("RevMob: popup shown");
		}
	}
}
