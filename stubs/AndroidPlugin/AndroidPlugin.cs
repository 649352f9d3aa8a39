// Stand-in for the studio's Android plugin and the services behind it: tracking and ads
// (PluginScript), the app of the day (AppOfTheDayU5), the sign-in service (GameServices and
// CollectionEventManager) and Facebook (FacebookPlugin and Login). Each call is printed with its
// arguments; nothing leaves this machine.
using System;
using UnityEngine;

namespace AndroidPlugin {

	public class PluginScript {
		public static readonly PluginScript Instance = new PluginScript ();
		public string googlshare = "https://studio.example/share";
		public string minipage = "https://studio.example/minipage";
		public string newsletterURl = "https://studio.example/newsletter";

		internal static void Trace (string appel, params object[] arguments) {
			Debug.Log (appel + "(" + string.Join (", ", arguments) + ")");
		}

		public void track (string path) { Trace ("PluginScript.track", path); }
		public void showPub (int id) { Trace ("PluginScript.showPub", id); }
		public void hidePub (int id) { Trace ("PluginScript.hidePub", id); }
		public void showMoreGames () { Trace ("PluginScript.showMoreGames"); }
		public void showOtherGames () { Trace ("PluginScript.showOtherGames"); }
		public void rate () { Trace ("PluginScript.rate"); }
		public void share (string text, string subject, string title, string link) { Trace ("PluginScript.share", text, subject, title, link); }
		public void showMagmaFacebook () { Trace ("PluginScript.showMagmaFacebook"); }
	}

	public class AppOfTheDayU5 {
		public static readonly AppOfTheDayU5 Instance = new AppOfTheDayU5 ();
		public void Clicked () { PluginScript.Trace ("AppOfTheDayU5.Clicked"); }
	}

	public static class CollectionEventManager {
		public static Action eventGameServices_onSignInSucceeded;
		public static Action eventGameServices_onSignInCanceled;
		public static Action eventGameServices_onSignInFailed;
	}

	public static class GameServices {
		private static bool connecte;

		public static bool isSignedIn () { return connecte; }

		public static void signIn () {
			PluginScript.Trace ("GameServices.signIn");
			connecte = true;
			CollectionEventManager.eventGameServices_onSignInSucceeded?.Invoke ();
		}

		public static void signOut () {
			PluginScript.Trace ("GameServices.signOut");
			connecte = false;
		}

		public static class Leaderboards {
			public static void showAll () { PluginScript.Trace ("GameServices.Leaderboards.showAll"); }
		}

		public static class Achievements {
			public static void show () { PluginScript.Trace ("GameServices.Achievements.show"); }
		}
	}

	public class Login {
		public delegate void LoginSuccess (string message);
	}

	public class FacebookPlugin {
		public static readonly FacebookPlugin Instance = new FacebookPlugin ();
		public bool isConnected;

		public void Login (Login.LoginSuccess success, object failure) {
			PluginScript.Trace ("FacebookPlugin.Login");
			isConnected = true;
			success ("connected");
		}

		public void statusFeed (params object[] post) {
			PluginScript.Trace ("FacebookPlugin.statusFeed", post);
		}
	}
}
