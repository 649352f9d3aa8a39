/*
 * Drives the Home scene, plus one Ingame case, through Jeu and Hote. Each test reloads a level
 * with Jeu.Charger, presses named objects with Hote.Cliquer and lets time pass with Hote.Attendre.
 * It then checks Manager.Instance values, panel scales, colours and the text gathered by
 * Jeu.Vider. Jeu.Charger calls GameServices.signOut first, so each test begins signed out. Several
 * tests wait between clicks because a click starts a wobble that keeps UIGestion.ableToClick false
 * until the wobble ends.
 */
using AndroidPlugin;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class HomeTests {

	static Manager M { get { return Manager.Instance; } }

	/// <summary>
	/// Checks both gated buttons against one expected state. The Image colour and the child Text
	/// colour are compared only on red and alpha, to three decimals. The Button must be enabled
	/// exactly when actif is true. Each pair holds the expected colour first and the actual one
	/// second.
	/// </summary>
	static void Couleurs (Color image, Color texte, bool actif) {
		foreach (string nom in new[] { "LeaderBoard", "Achievement" }) {
			foreach (Color[] paire in new[] { new[] { image, Jeu.Couleur (nom) }, new[] { texte, Hote.Trouver (nom).GetComponentInChildren<Text> ().color } }) {
				Assert.Equal (paire [0].r, paire [1].r, 3);
				Assert.Equal (paire [0].a, paire [1].a, 3);
			}
			Assert.Equal (actif, Jeu.Composant<Button> (nom).enabled);
		}
	}

	[Fact]
	public void AFinishedVideoGivesThirtyCoinsAndOpensTheSecondGiftPanel () {
		Jeu.Charger ("Home");
		// Starting from 80 coins, the finished video must bring the balance to 110, a gain of 30.
		M.Money.val = 80;
		// Play opens the mode panel, and the 1.1 s wait lets its window animation end before the
		// next click is accepted.
		Hote.Cliquer ("PlayButton");
		Hote.Attendre (1.1f);
		Menu.Instance.flecheDMenu.GetComponent<SkinAnim> ().balls [0].SetActive (false);
		Hote.Cliquer ("VideoButton");
		Hote.Attendre (1.1f);
		Assert.Equal (110, M.Money.val);
		// The reward swaps the first gift frame for the second and refreshes the counters: the top
		// balance reads 110, the settings panel shows 110 of 100 and the mode panel shows 100 of
		// 100.
		Assert.False (Menu.Instance.MODECad1.activeSelf);
		Assert.True (Menu.Instance.PARACad2.activeSelf);
		Assert.Equal (1f, Jeu.Echelle ("MODECad2"), 3);
		Assert.Equal ("110", Menu.Instance.ModeMSTRv2.text);
		Assert.Equal ("110\n/100", Menu.Instance.PARAv1.text);
		Assert.Equal ("100\n/100", Menu.Instance.MODEv2.text);
		// The video popup must be fully scaled down by now.
		Assert.Equal (0f, Jeu.Echelle ("popUpVideo"));
		Assert.True (Hote.Trouver ("flecheDMenu0").activeSelf);
	}

	[Fact]
	public void ASkippedVideoIsOnlyTracked () {
		Jeu.Charger ("Home");
		M.Money.val = 80;
		// Calls the ad result handler directly with Skipped instead of clicking, so the balance
		// stays at 80, the first gift frame stays up and the skip is tracked.
		Jeu.Composant<UIGestion> ("VideoButton").UnityAdsResult (ShowResult.Skipped);
		Assert.Equal (80, M.Money.val);
		Assert.True (Menu.Instance.MODECad1.activeSelf);
		Assert.Contains ("PluginScript.track(unityads/skipped)", Jeu.Vider ());
	}

	[Fact]
	public void ShareSendsItsTextAndLocksTheGatedButtonsUntilAWobbleEnds () {
		Jeu.Charger ("Home");
		// Reset so the final check shows the FacebookButton clicks take the achievement from 0 to
		// 1.
		M.achievFacebook.val = 0;
		Hote.Cliquer ("ShareButton");
		Assert.Contains ("PluginScript.share(Play Basket Game with me: https://studio.example/share, Try Basket Game, Share Basket Game, https://studio.example/minipage)", Jeu.Vider ());
		// Pressed while the share click's wobble is still running, so nothing is shown; after 0.2
		// s the same click goes through.
		Hote.Cliquer ("FacebookButton");
		Assert.DoesNotContain ("showMagmaFacebook", Jeu.Vider ());
		Hote.Attendre (0.2f);
		Hote.Cliquer ("FacebookButton");
		Assert.Contains ("PluginScript.showMagmaFacebook()", Jeu.Vider ());
		Hote.Attendre (0.2f);
		Hote.Cliquer ("FacebookButton");
		Assert.Equal (1, M.achievFacebook.val);
	}

	[Fact]
	public void TheLinkButtonsReachTheirCalls () {
		Jeu.Charger ("Home");
		// Signs in first so the LeaderBoard and Achievement buttons, disabled while signed out,
		// react to their clicks.
		Hote.Cliquer ("Connection");
		foreach (string[] cas in new[] {
			new[] { "NewsLetterButton", "Application.OpenURL(https://studio.example/newsletter)" },
			new[] { "MoreGamesButton", "PluginScript.showMoreGames()" },
			new[] { "OtherGamesButton", "PluginScript.showOtherGames()" },
			new[] { "PrivacyPolicyButton", "Application.OpenURL(http://www.studio.example/privacypolicy/)" },
			new[] { "RateButton", "PluginScript.rate()" },
			new[] { "AppOfTheDay", "AppOfTheDayU5.Clicked()" },
			new[] { "LeaderBoard", "GameServices.Leaderboards.showAll()" },
			new[] { "Achievement", "GameServices.Achievements.show()" } }) {
			// Each case waits 1.1 s so the previous click's wobble is over, then clears the output
			// so only this click's calls are checked.
			Hote.Attendre (1.1f);
			Jeu.Vider ();
			Hote.Cliquer (cas [0]);
			Assert.Contains (cas [1], Jeu.Vider ());
		}
		// After the whole loop, achievMoreGames must be exactly 1.
		Assert.Equal (1, M.achievMoreGames.val);
	}

	[Fact]
	public void TheFacebookPostUsesTheChallengeWordingInChallengeMode () {
		Jeu.Charger ("Ingame");
		// ableToClick is a static shared across tests, so it is forced true before the first
		// click.
		UIGestion.ableToClick = true;
		// With the plugin marked disconnected, the click must print a login call as well as the
		// post, whose text embeds the score label's 42 and the wording for SingleDefi.
		FacebookPlugin.Instance.isConnected = false;
		CanvasInGame.Instance.GJScoreText.text = "42";
		M.actualMode = Manager.mode.SingleDefi;
		Hote.Cliquer ("FacebookGoodJob");
		string sortie = Jeu.Vider ();
		Assert.Contains ("FacebookPlugin.Login()", sortie);
		Assert.Contains (", I scored 42 points in challenge mode!,", sortie);
		// The wait lets the first click's wobble end before the mode is switched to SinglePalier.
		Hote.Attendre (0.2f);
		M.actualMode = Manager.mode.SinglePalier;
		Hote.Cliquer ("FacebookGoodJob");
		Assert.Contains (", I scored 42 points in arcade mode!,", Jeu.Vider ());
	}

	[Fact]
	public void SigningInAndOutFadesTheGameServicesButtons () {
		Jeu.Charger ("Home");
		// Jeu.Charger signed out, so this first Connection click signs in: after 1 s both buttons
		// are opaque white with black labels and enabled, and the label reads SIGN OUT.
		Hote.Cliquer ("Connection");
		Hote.Attendre (1f);
		Couleurs (new Color (1f, 1f, 1f, 1f), new Color (0f, 0f, 0f, 1f), true);
		Assert.Equal ("SIGN OUT", Jeu.Composant<UIGestion> ("Connection").modeButton.text);
		// A second click signs out and fades them back to alpha 0.196, disabled, with the label
		// SIGN IN; a third click must print the sign-in call.
		Hote.Cliquer ("Connection");
		Hote.Attendre (1f);
		Couleurs (new Color (0f, 0f, 0f, 0.196f), new Color (0.118f, 0.118f, 0.118f, 0.196f), false);
		Assert.Equal ("SIGN IN", Jeu.Composant<UIGestion> ("Connection").modeButton.text);
		Jeu.Vider ();
		Hote.Cliquer ("Connection");
		Assert.Contains ("GameServices.signIn()", Jeu.Vider ());
	}

	[Fact]
	public void AFailedSignInLeavesThemDimmed () {
		Jeu.Charger ("Home");
		// Raises the sign-in failure event directly; the buttons keep the dimmed, disabled colours
		// of the signed-out state.
		CollectionEventManager.eventGameServices_onSignInFailed ();
		Hote.Attendre (1f);
		Couleurs (new Color (0f, 0f, 0f, 0.196f), new Color (0.118f, 0.118f, 0.118f, 0.196f), false);
	}

	[Fact]
	public void SettingsSetTheDifficultyAndTheAskChoice () {
		Jeu.Charger ("Home");
		// Each Manager.type value's name is also the name of its settings button, so the loop
		// clicks from the hardest setting down and reads M.difficulte back each time.
		foreach (Manager.type difficulte in new[] { Manager.type.Difficile, Manager.type.Normal, Manager.type.Facile }) {
			Hote.Cliquer (difficulte.ToString ());
			Assert.Equal (difficulte, M.difficulte);
		}
		// AskAgain sets both the checkmark and noAsk, and AskAgainOff must clear both, hence the
		// && and || forms.
		Hote.Cliquer ("AskAgain");
		Assert.True (Menu.Instance.coche.activeSelf && M.noAsk.val);
		Hote.Cliquer ("AskAgainOff");
		Assert.False (Menu.Instance.coche.activeSelf || M.noAsk.val);
	}

	[Fact]
	public void TheWobbleTurnsBackAndEndsBlackAndAHeldButtonHoldsIt () {
		Jeu.Charger ("Home");
		Hote.Cliquer ("ShareButton");
		// Right after the click, the image's red channel is 0.36.
		Assert.Equal (0.36f, Jeu.Couleur ("ShareButton").r);
		Hote.Attendre (0.08f);
		// The mouse is held from 0.08 s to 0.18 s after the click; at that point the button is
		// still turned 0.12 on z and clicks stay blocked.
		Input.mouseHeld = true;
		Hote.Attendre (0.1f);
		Input.mouseHeld = false;
		Assert.Equal (0.12f, Hote.Trouver ("ShareButton").transform.rotation.z, 3);
		Assert.False (UIGestion.ableToClick);
		// At about 0.3 s the wobble is over: no rotation, red back to 0 and clicks allowed again.
		Hote.Attendre (0.12f);
		Assert.Equal (0f, Hote.Trouver ("ShareButton").transform.rotation.z);
		Assert.Equal (0f, Jeu.Couleur ("ShareButton").r);
		Assert.True (UIGestion.ableToClick);
	}
}
