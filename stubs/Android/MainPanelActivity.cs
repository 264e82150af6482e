// Stand-in of the Android host activity that the game's scripts call: it shows no ad, prints each
// call, and answers the ad settings ADS_INTERVAL and ADS_STICKY_SHOW (0 when unset).
using System;

namespace com.games.apps.main
{
	public class MainPanelActivity
	{
		public static MainPanelActivity ctx = new MainPanelActivity();

		public void setStickeez(int value) => Print("setStickeez(" + value + ")");

		public void hideAds(bool hide) => Print("hideAds(" + hide.ToString().ToLower() + ")");

		public void IntializeIntertital() => Print("IntializeIntertital()");

		public void set_AppId(string appId) => Print("set_AppId(" + appId + ")");

		public void showStickeez() => Print("showStickeez()");

		public void exit_Activity() => Print("exit_Activity()");

		public void loadInterstital(bool alternate) => Print("loadInterstital(" + alternate.ToString().ToLower() + ")");

		public int getInterval() => Setting("getInterval", "ADS_INTERVAL");

		public int getStickyShow() => Setting("getStickyShow", "ADS_STICKY_SHOW");

		static int Setting(string call, string name)
		{
			int.TryParse(Environment.GetEnvironmentVariable(name), out int value);
			Print(call + "() = " + value);
			return value;
		}

		static void Print(string call) => Console.WriteLine("host: " + call);
	}
}
