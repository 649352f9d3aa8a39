/*
 * One MonoBehaviour sits on many menu and in-game buttons, and each instance picks its behaviour
 * from its button's GameObject name. Static flags are shared by every instance: they gate clicks,
 * pause and resume, and cache the game-services sign-in state. Start sets labels and the enabled
 * look of the leaderboard and achievement buttons, then subscribes to the static sign-in events,
 * which OnDestroy removes. Update plays a short wobble after a click and refreshes the level label
 * each frame. The public handlers are wired to buttons and drive menu slides, pause, rewarded
 * video, sharing and sign-in.
 */
using System.Collections;
using System.Collections.Generic;
using AndroidPlugin;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

// communication entre scriptes de GameObjet
public class UIGestion : MonoBehaviour {

	/// <summary>
	/// Label this instance writes to; its own name, not the button's, selects the case in
	/// changerDifficulte and modeFunction.
	/// </summary>
	public Text modeButton; //texte du button choisit
	/// <summary>
	/// The name of this button's GameObject selects the branches in Start, and its RectTransform is
	/// the one rotated in Update.
	/// </summary>
	public Button positionButton; //position du button cliqué
	/// <summary>
	/// Static, so a resume on any instance restores the Time.timeScale that a pause on any instance
	/// saved.
	/// </summary>
	private static float speedGame = 0; //vitesse sur laquelle on mettra le jeu au moment de la pause
	/// <summary>
	/// Set by IconClicked and IconClickedGC, and cleared by Update when the wobble ends.
	/// </summary>
	private bool isClicked;	//variable pour reperer si l'item a ete cliquer
	/// <summary>
	/// Cleared by IEIsActive for 1.05 s of real time; the pause branch of pauseResumefct acts only
	/// while it is true.
	/// </summary>
	public static bool isActive;	//variable pour reperer si l'item peut etre active
	/// <summary>
	/// Shared by all buttons: a click handler clears it, and Update sets it again at the end of any
	/// wobble except on BtnGameCenter.
	/// </summary>
	public static bool ableToClick;//variable pour reperer si l'item peut etre cliquer
	/// <summary>
	/// Taken when occurence is 0 and written back when the wobble ends, so rotation drift does not
	/// build up.
	/// </summary>
	private Quaternion Qinit;//rotation de base de l'item
	/// <summary>
	/// Frame counter for the wobble, which runs from 0 to 9.
	/// </summary>
	private int occurence;//compteur pour effectuer la rotation
	public static bool animFinished;//variable pour reperer si la fenetre d'animation est finit avant de cliquer sur, pause/resume
	/// <summary>
	/// Static cache of the sign-in state, written in Start on BtnGameCenter, in GCGestion,
	/// ConnectGPGS and DisconnectGPGS.
	/// </summary>
	private static bool connected;//variable pour reperer si l'utilisateur est connecte à google play servcies
	/// <summary>
	/// Picks the colour left on the button when the wobble ends: grey when true, black when false.
	/// </summary>
	private static bool GCClicked;//variable pour reperer si l'utilisateur a cliqué sur le bouton.

	#region public functions nommé par les buttons

	//autorise la connection
	private void Start(){
		// Sets the look at once with no fade, from whatever the static connected holds now; only
		// the BtnGameCenter instance refreshes it from GameServices in its own Start.
		if (positionButton.gameObject.name.Equals("LeaderBoard") || positionButton.gameObject.name.Equals("Achievement")) {
			if (!connected) {
				// The dimmed colour is about 27/256 = 0.105 grey with alpha 0.917 - 0.72 = 0.197,
				// close to the end state of buttonDisable(true): black image at 0.196 alpha and
				// 0.118 text.
				Menu.Instance.achievement.GetComponent<Image> ().color = new Color (27.0f / 256.0f, 27.0f / 256.0f, 27.0f / 256.0f, 0.917f - 0.72f);
				Menu.Instance.achievement.GetComponent<Button> ().enabled = false;
				Menu.Instance.achievement.GetComponentInChildren<Text> ().color = new Color (30.0f / 256.0f, 30.0f / 256.0f, 30.0f / 256.0f, 0.917f - 0.72f);
				Menu.Instance.leaderBoard.GetComponent<Image> ().color = new Color (27.0f / 256.0f, 27.0f / 256.0f, 27.0f / 256.0f, 0.917f - 0.72f);
				Menu.Instance.leaderBoard.GetComponentInChildren<Text> ().color = new Color (30.0f / 256.0f, 30.0f / 256.0f, 30.0f / 256.0f, 0.917f - 0.72f);
				Menu.Instance.leaderBoard.GetComponent<Button> ().enabled = false;
			}
			if (connected) {
				// While signed in, the connection label offers sign-out, since GCGestion signs out
				// when connected is true.
				Menu.Instance.Connection.GetComponentInChildren <Text>().text = TextManager.translate ["res_google_disconnect"].ToUpper();
				Menu.Instance.achievement.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
				Menu.Instance.achievement.GetComponent<Button> ().enabled = true;
				Menu.Instance.achievement.GetComponentInChildren<Text> ().color = new Color (0.0f, 0.0f, 0.0f, 1.0f);
				Menu.Instance.leaderBoard.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
				Menu.Instance.leaderBoard.GetComponentInChildren<Text> ().color = new Color (0.0f, 0.0f, 0.0f, 1.0f);
				Menu.Instance.leaderBoard.GetComponent<Button> ().enabled = true;
			}
		}
		// Opens the pause/resume gate. IEIsActive sets it again after each pause and each resume.
		animFinished = true;
		// Only the game-services button opens the shared click gate here and reads the live
		// sign-in state.
		if (positionButton.gameObject.name.Equals ("BtnGameCenter")) {
			ableToClick = true;
			connected = GameServices.isSignedIn ();
		}
		occurence = 0;
		isClicked = false;
		isActive = true;
		// popIsUp blocks pauseResumefct while this pop-up exists.
		if (positionButton.gameObject.name.Equals ("PalierSuivant")) {
			Apparition.popIsUp = true;
		}
		// Entering the game scene stops the menu music loop, passing 0.95 to StopLoop, and applies
		// the chosen ball skin.
		if (Application.loadedLevelName.Equals ("Ingame")) {
			SoundEventManager.I.StopLoop (Manager.Instance.music_menu, 0.95f);
			SkinAnim.changeSkinBall ();
		}
		// Shows money minus the baskets scored this round until the gift has been clicked.
		// Example: Money 120 and nbrPanier 15 give "105".
		if (Application.loadedLevelName.Equals ("Ingame") && positionButton.gameObject.name.Equals ("gift") && !Manager.Instance.isClickedOnCadeau) {
			modeButton.text = "" + (Manager.Instance.Money.val - Score.nbrPanier);
		} 
		// On Home, only the instance named UIGestion slides the home menu in, and only when the
		// gift window is not up. In any other scene the check marks follow the saved music and
		// sound settings.
		if (Application.loadedLevelName.Equals ("Home")) {
			if (positionButton.gameObject.name.Equals ("UIGestion") && !GestionFenetres.cadeauUp ) {
				moveUI (Menu.Instance.HOME, true);
			}
		} else {
			SkinAnim.changeSkinBall ();
			CanvasInGame.Instance.CheckMusic.SetActive (Manager.Instance.Music.val);
			CanvasInGame.Instance.CheckSon.SetActive (Manager.Instance.Son.val);
		}
		// Localized, upper-cased button labels chosen by GameObject name; the first matching name
		// wins.
		if (positionButton.gameObject.name.Equals ("PlayButton")) {
			modeButton.text = TextManager.translate ["res_play"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("MoreGamesButton")) {
			modeButton.text = TextManager.translate ["res_more_games"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("OuiButton")) {
			modeButton.text = TextManager.translate ["res_quit_yes"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("NonButton")) {
			modeButton.text = TextManager.translate ["res_quit_no"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("OtherGamesButton")) {
			modeButton.text = TextManager.translate ["res_other_games"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("PrivacyPolicyButton")) {
			modeButton.text = TextManager.translate ["res_privacy_policy"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("BackButton")) {
			modeButton.text = TextManager.translate ["res_back"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("MoreGamesButton")) {
			modeButton.text = TextManager.translate ["res_more_games"].ToUpper ();
		} else if (positionButton.gameObject.name.Equals ("MoreGamesButton")) {
			modeButton.text = TextManager.translate ["res_more_games"].ToUpper ();
		}
		// These events are static, so every instance subscribes. OnDestroy must remove the
		// handlers, or after a scene change they would still run on destroyed components.
		CollectionEventManager.eventGameServices_onSignInSucceeded += ConnectGPGS;
		CollectionEventManager.eventGameServices_onSignInCanceled += DisconnectGPGS;
		CollectionEventManager.eventGameServices_onSignInFailed += DisconnectGPGS;
	}

	private void OnDestroy(){
		CollectionEventManager.eventGameServices_onSignInSucceeded -= ConnectGPGS;
		CollectionEventManager.eventGameServices_onSignInCanceled -= DisconnectGPGS;
		CollectionEventManager.eventGameServices_onSignInFailed -= DisconnectGPGS;
	}

	/// <summary>
	/// Calls MoveIn when flag is true, or MoveOut when it is false, on each GEAnim that
	/// GetComponentsInChildren finds under G, G itself included. In multi mode the ModeFree panel
	/// is skipped both ways.
	/// </summary>
	public void moveUI(GameObject G, bool flag){
		if (flag) {
			GEAnim[] animList = G.GetComponentsInChildren<GEAnim> ();
			foreach (GEAnim s in animList) {
				if (s.gameObject.name.Equals ("ModeFree") && Manager.Instance.multi) {
					continue;
				}
				s.MoveIn ();
			}
		} else {
			GEAnim[] animList = G.GetComponentsInChildren<GEAnim> ();
			foreach (GEAnim s in animList) {
				if (s.gameObject.name.Equals ("ModeFree") && Manager.Instance.multi) {
					continue;
				}
				s.MoveOut ();
			}
		}
	}
		
	/// <summary>
	/// Back-key version of changeUI. It handles four values of Manager.naviguer, and Home to Quit
	/// is the only one that goes away from Home and shows the ad. The back sound plays only if
	/// sound is on, and the Quit to Home return plays the next-screen sound instead.
	/// </summary>
	public void ESCchangeUI(){
		StartCoroutine (GestionFenetres.GEAnimation ());
		if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIModeToHome)) {
			PluginScript.Instance.track ("home");
			moveUI (Menu.Instance.MODE, false);
			moveUI (Menu.Instance.HOME, true);
			PluginScript.Instance.hidePub (0);
			if (Manager.Instance.Son.val) {
				SoundEventManager.I.Play (Manager.Instance.sfx_menuBack);
			}
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToQuitter)) {
			PluginScript.Instance.track ("home/quit");
			moveUI (Menu.Instance.HOME, false);
			moveUI (Menu.Instance.QUIT, true);
			PluginScript.Instance.showPub (0);
			if (Manager.Instance.Son.val) {
				SoundEventManager.I.Play (Manager.Instance.sfx_menuBack);
			}
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIParametreToHome)) {
			PluginScript.Instance.track ("home");
			moveUI (Menu.Instance.PARA, false);
			moveUI (Menu.Instance.HOME, true);
			PluginScript.Instance.hidePub (0);
			if (Manager.Instance.Son.val) {
				SoundEventManager.I.Play (Manager.Instance.sfx_menuBack);
			}
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIQuitterToHome)) {
			PluginScript.Instance.track ("home");
			moveUI (Menu.Instance.QUIT, false);
			moveUI (Menu.Instance.HOME, true);
			PluginScript.Instance.hidePub (0);
			if (Manager.Instance.Son.val) {
				SoundEventManager.I.Play (Manager.Instance.sfx_nextScreen);
			}
		}
	}

	/// <summary>
	/// Manager.naviguer must be set before this call. Moving away from Home shows the ad, and
	/// returning hides it; any other value only starts the window-animation coroutine.
	/// </summary>
	public void changeUI(){
// on va determiner quels objets vont entrer et lesquels vont sortirs
		StartCoroutine (GestionFenetres.GEAnimation ());
		if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToMode)) {
			PluginScript.Instance.track ("home/mode");
			moveUI (Menu.Instance.HOME, false);
			moveUI (Menu.Instance.MODE, true);
			PluginScript.Instance.showPub (0);
		} 
		else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIModeToHome)) {
			PluginScript.Instance.track ("home");
			moveUI (Menu.Instance.MODE, false);
			moveUI (Menu.Instance.HOME, true);
			PluginScript.Instance.hidePub (0);
		} 
		else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIParametreToHome)) {
			PluginScript.Instance.track ("home");
			moveUI (Menu.Instance.PARA, false);
			moveUI (Menu.Instance.HOME, true);
			PluginScript.Instance.hidePub (0);
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToParametre)) {
			PluginScript.Instance.track ("home/settings");
			moveUI (Menu.Instance.HOME, false);
			moveUI (Menu.Instance.PARA, true);
			PluginScript.Instance.showPub (0);
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIQuitterToHome)) {
			PluginScript.Instance.track ("home");
			moveUI (Menu.Instance.QUIT, false);
			moveUI (Menu.Instance.HOME, true);
			PluginScript.Instance.hidePub (0);
		}
	}

	void Update(){

		if (isClicked) {
			// il faut differencier le clic qui va declancher une variable de transition et le clic qui va declencher le processus de rotation.
			if (Input.GetMouseButton(0) && occurence == 4) {
				occurence = 3;
			} else {
				if (occurence == 0) {
					Qinit = positionButton.gameObject.GetComponent<RectTransform> ().rotation;
				}

				// Trace from z = 0: steps 0 to 3 add 0.03 each, giving 0.12. Steps 4 to 8 take off
				// 0.022 each, giving about 0.01. Step 9 restores Qinit and ends the wobble.
				if (occurence > 8) {
					isClicked = false;
					occurence = 0;
					if (!GCClicked) {
						positionButton.gameObject.GetComponent<Image> ().color = new Color (0, 0, 0);
					} else {
						GCClicked = false;
						positionButton.gameObject.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f);
					}
					// The game-services button keeps the gate closed here.
					if (!positionButton.gameObject.name.Equals ("BtnGameCenter")) {
						ableToClick = true;
					}
					positionButton.gameObject.GetComponent<RectTransform> ().rotation = Qinit;
				} else if (occurence < 4) {
					positionButton.gameObject.GetComponent<RectTransform> ().rotation = new Quaternion (0.0f, 0.0f, positionButton.gameObject.GetComponent<RectTransform> ().rotation.z + 0.03f, 1.0f);
				} else if (occurence >= 4) {
					positionButton.gameObject.GetComponent<RectTransform> ().rotation = new Quaternion (0.0f, 0.0f, positionButton.gameObject.GetComponent<RectTransform> ().rotation.z - 0.022f, 1.0f);
				}
			}
			occurence ++;
		}

		// Runs every frame, so the level label follows the game state without any event.
		modeFunction ();
	}

	/// <summary>
	/// Acts only when the last toggle finished, scoring is live and no level pop-up is up.
	/// Time.timeScale then picks the way: 1 or more, or the tutorial, pauses, and anything lower
	/// resumes.
	/// </summary>
	public void pauseResumefct(){

		if (animFinished && Score.isIncrementable && !Apparition.popIsUp ) {
			animFinished = false;
			if (Time.timeScale >= 1f || Manager.Instance.isTutorial.val) {
				// The tutorial may leave time slowed, so the scale is set to 1 before being saved.
				// The tutorial ends with this first pause.
				if (Manager.Instance.isTutorial.val) {
					Time.timeScale = 1;
					Manager.Instance.isTutorial.val = false;
				}
				// If isActive is false, nothing here runs and animFinished stays false until
				// IEIsActive sets it again.
				if (isActive) {
					PluginScript.Instance.showPub (0);
					StartCoroutine (IEIsActive());
					CanvasInGame.Instance.BackGround.SetActive (true);
					CanvasInGame.Instance.Spheres.SetActive (false);
					moveUI (CanvasInGame.Instance.PAUSE, true);
					// Saved before timeScale is set to 0. Example: a scale of 1.3 is stored, and
					// the resume branch restores 1.3.
					speedGame = Time.timeScale;
					PluginScript.Instance.track ("ingame/pause");
					Time.timeScale = 0;
					// Ambient loops play at half volume while paused, and the resume branch sets
					// them back to 1.
					SoundEventManager.I.findcfg (Manager.Instance.sfx_ambiance).globalMulVolume = 0.5f;
					SoundEventManager.I.findcfg (Manager.Instance.sfx_ambiance_street).globalMulVolume = 0.5f;
					PluginScript.Instance.showPub (0);

				}
			} else {
				StartCoroutine (IEIsActive());
				// The background stays up while the pause panel slides out and is hidden 1.05 s
				// later.
				StartCoroutine (BGDesactivation ());
				CanvasInGame.Instance.Spheres.SetActive (true);
				moveUI (CanvasInGame.Instance.PAUSE, false);
				Time.timeScale = speedGame;
				SoundEventManager.I.findcfg (Manager.Instance.sfx_ambiance).globalMulVolume = 1f;
				SoundEventManager.I.findcfg (Manager.Instance.sfx_ambiance_street).globalMulVolume = 1f;
				PluginScript.Instance.hidePub (0);
			}
		}
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so the delay runs at the restored game speed.
	/// </summary>
	IEnumerator BGDesactivation(){
		yield return new WaitForSeconds (1.05f);
		CanvasInGame.Instance.BackGround.SetActive (false);
	}

	public void clickOnFaceBook(){
		if (ableToClick) {
			// The achievement counter only moves from 0 to 1, so repeat clicks do not add to it.
			if (Manager.Instance.achievFacebook.val == 0) {
				Manager.Instance.achievFacebook.val = Manager.Instance.achievFacebook.val + 1;
			}
			ableToClick = false;
			// The Facebook call is handed to SoundEventManager.Play as a callback with the click
			// sound.
			SoundEventManager.I.Play (Manager.Instance.sfx_menuClick, () => {
				PluginScript.Instance.showMagmaFacebook ();
			});
			PluginScript.Instance.track ("home/facebook");
		}
	}

	/// <summary>
	/// Login callback: it tries the post again, which still needs ableToClick to be true.
	/// </summary>
	void succesLogin(string s){
		clickOnFacebookGoodJob ();
	}

	/// <summary>
	/// When not logged in, this starts a login, and succesLogin calls back here to post.
	/// </summary>
	public void clickOnFacebookGoodJob(){
		if (ableToClick) {
			if (FacebookPlugin.Instance.isConnected == true) {
				// This local named Score hides the Score class inside this block.
				string Score = CanvasInGame.Instance.GJScoreText.text;
				string defaultText = TextManager.translate["app_name"];
				string postText = string.Empty;
				PluginScript.Instance.track ("goodjob/sharefacebook");
				if (Manager.Instance.actualMode == Manager.mode.SingleDefi) {
					postText = TextManager.translate["res_facebook_challenge"].Replace ("%1d", Score);
				} else {
					postText = TextManager.translate["res_facebook_arcade"].Replace ("%1d", Score);
				}
				// The post text swaps "%1d" for the score shown on the good-job screen. Challenge mode
				// uses the challenge wording and the other modes use the arcade wording.
				FacebookPlugin.Instance.statusFeed (string.Empty,
				                    PluginScript.Instance.googlshare,
				                    "http://m.studio.example/i/BasketballShooter/icon512.png",
				                    defaultText,
				                    postText,
									TextManager.translate["res_FB_desc"],
									string.Empty,
									string.Empty,
									string.Empty,
				                    string.Empty,
				                    null,
				                    null); 
			} else {
				// No failure callback is passed, so a failed login just leaves the button idle.
				FacebookPlugin.Instance.Login (new Login.LoginSuccess (succesLogin), null);
			}
		}
	}

		//test de l'affichage d'une video

	public void clickOnVideo(){
		// Does nothing when no ad is ready. pause is set so the game waits while the video plays,
		// and the outcome arrives in UnityAdsResult.
		if (Advertisement.isReady ()) {
			var options = new ShowOptions ();
			options.pause = true;
			options.resultCallback = UnityAdsResult;
			Advertisement.Show ("rewardedVideoZone", options);
			PluginScript.Instance.track ("unityads/show"); 
			
		}
	}


	/// <summary>
	/// Only a finished video pays, 30 coins; a skipped or failed one is only tracked.
	/// </summary>
	public void UnityAdsResult(ShowResult result){
		switch (result) {
		case ShowResult.Finished:
			Manager.Instance.Money.val = Manager.Instance.Money.val + 30;
			Manager.Instance.moneyString = "" + Manager.Instance.Money.val;
			if (Application.loadedLevelName.Equals ("Home")) {
				// At 100 or more coins the gift counter switches from its first display to its
				// second. Example: 80 becomes 110, so the second display shows "100\n/100" while
				// the first would read "110\n/100".
				if (Manager.Instance.Money.val >= 100) {
					Menu.Instance.PARACad1.SetActive (false);
					Menu.Instance.PARACad2.SetActive (true);
					Menu.Instance.MODECad1.SetActive (false);
					Menu.Instance.MODECad2.SetActive (true);
					// Slides the new counter in only on the screen now shown, as given by
					// naviguer.
					if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToMode)) {
						moveUI (Menu.Instance.MODECad2, true);
					}
					if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToParametre)) {
						moveUI (Menu.Instance.PARACad2, true);
					}
				}
				Menu.Instance.ModeMSTRv1.text = Manager.Instance.moneyString;
				Menu.Instance.SetMSTRv1.text = Manager.Instance.moneyString;
				Menu.Instance.ModeMSTRv2.text = Manager.Instance.moneyString;
				Menu.Instance.SetMSTRv2.text = Manager.Instance.moneyString;
				Menu.Instance.PARAv1.text = Manager.Instance.moneyString + "\n/100";
				Menu.Instance.PARAv2.text = 100 + "\n/100";
				Menu.Instance.MODEv1.text = Manager.Instance.moneyString + "\n/100";
				Menu.Instance.MODEv2.text = 100 + "\n/100";
				// Scaling to zero hides the video pop-up. The flags after it mark the pop-up and
				// its backdrop as closed so other windows can open.
				Menu.Instance.popUpVideo.transform.localScale = new Vector3 (0, 0, 0);
				Menu.Instance.flecheDMenu.GetComponent<SkinAnim> ().reapparitionBalls();
				Menu.Instance.arrierePlan.SetActive (false);
				Manager.Instance.videoPopUp = false;
				Manager.Instance.videoClickWait = false;
				Manager.Instance.arrierePlanUp = false;
				GestionFenetres.videoIcnUp = false;
			} else if (Application.loadedLevelName.Equals ("Ingame")){
				if (Manager.Instance.Money.val >= 100) {
					CanvasInGame.Instance.GJCad1.SetActive (false);
					CanvasInGame.Instance.GJCad2.SetActive (true);
					moveUI (CanvasInGame.Instance.GJCad2, true);
				}
				CanvasInGame.Instance.GJSTRv1.text = Manager.Instance.moneyString;
				CanvasInGame.Instance.GJSTRv2.text = Manager.Instance.moneyString;
				CanvasInGame.Instance.GJv1.text = Manager.Instance.moneyString + "\n/100";
				CanvasInGame.Instance.GJv2.text = 100 + "\n/100";
				CanvasInGame.Instance.popUpVideo.transform.localScale = new Vector3 (0, 0, 0);
				CanvasInGame.Instance.flecheDIngame.GetComponent<SkinAnim> ().reapparitionBalls();
				CanvasInGame.Instance.arrierePlan.SetActive (false);
			}
			PluginScript.Instance.track ("unityads/finished"); 
			break;
		case ShowResult.Skipped:
			PluginScript.Instance.track ("unityads/skipped"); 
			break;
		case ShowResult.Failed:
			PluginScript.Instance.track ("unityads/failed"); 
			break;
		}
	}


	public void clickOnShare(){
		if(ableToClick){
			if(Manager.Instance.achievShare.val == 0){
				Manager.Instance.achievShare.val = Manager.Instance.achievShare.val + 1;
			}
			ableToClick = false;
			PluginScript.Instance.track ("home/share");
			SoundEventManager.I.Play (Manager.Instance.sfx_menuClick, () => {
				// %1s and %2s in the share text become the app name and the store link; subject
				// and title take only the app name.
				PluginScript.Instance.share(TextManager.translate["res_share"].Replace("%1s",TextManager.translate["app_name"]).Replace("%2s",PluginScript.Instance.googlshare),
				                            TextManager.translate["share_subject"].Replace("%1s",TextManager.translate["app_name"]),
				                            TextManager.translate["share_title"].Replace("%1s",TextManager.translate["app_name"]),
				                            PluginScript.Instance.minipage);
			});
		}
	}

	/// <summary>
	/// Unlike the other social buttons, this one is not gated by ableToClick.
	/// </summary>
	public void clickOnAppOfTheDay(){
		SoundEventManager.I.Play (Manager.Instance.sfx_menuClick, () => {
			AppOfTheDayU5.Instance.Clicked ();
		});
	}

	public void clickOnNewsLetter(){
		if(ableToClick){
			if(Manager.Instance.achievNewsLetter.val == 0){
				Manager.Instance.achievNewsLetter.val = Manager.Instance.achievNewsLetter.val + 1;
			}
			ableToClick = false;
			PluginScript.Instance.track ("home/newsletter");
			SoundEventManager.I.Play (Manager.Instance.sfx_menuClick, () => {
				Application.OpenURL(PluginScript.Instance.newsletterURl);
			});
		}
	}
		
	/// <summary>
	/// Acts only when the window animation has ended, and starts it again so quick repeat clicks
	/// are ignored.
	/// </summary>
	public void clickOnMoreGames(){
		if (GestionFenetres.GEAnimationIsEnded) {
			StartCoroutine (GestionFenetres.GEAnimation ());


			if (Manager.Instance.achievMoreGames.val == 0) {
				Manager.Instance.achievMoreGames.val = Manager.Instance.achievMoreGames.val + 1;
			}
			PluginScript.Instance.showMoreGames ();
		}
	}

	public void clickOnOtherGames(){
		if (GestionFenetres.GEAnimationIsEnded) {
			StartCoroutine (GestionFenetres.GEAnimation ());
			PluginScript.Instance.showOtherGames ();
			PluginScript.Instance.track ("quit/othergames");
		}
	}

	public void clickOnPrivacyPolicy(){
		if (GestionFenetres.GEAnimationIsEnded) {
			StartCoroutine (GestionFenetres.GEAnimation ());
			SoundEventManager.I.Play (Manager.Instance.sfx_menuClick, () => {
				Application.OpenURL("http://www.studio.example/privacypolicy/");
			});
			PluginScript.Instance.track ("settings/privacypolicy");
		}
	}

	public void clickOnRate(){
		PluginScript.Instance.track ("rate");
		PluginScript.Instance.rate ();
	}

	public void clickOnAskAgain(){
		// Reads this component's own GameObject name: AskAgain ticks the box and sets noAsk, and
		// any other name clears both.
		if (this.gameObject.name.Equals ("AskAgain")) {
			Menu.Instance.coche.SetActive (true);
			Manager.Instance.noAsk.val = true;
		} else {
			Menu.Instance.coche.SetActive (false);
			Manager.Instance.noAsk.val = false;
		}
	}

	public void clickOnLeaderBoard(){
		//il faut ouvrir la fenetre du leaderboard
		PluginScript.Instance.track ("home/gpgs/leaderboards");
		GameServices.Leaderboards.showAll ();
	}

	public void clickOnAchievement(){
		//il faut ouvrir la fenetre d'achievement
		PluginScript.Instance.track ("home/gpgs/achievements");
		GameServices.Achievements.show ();
	}

	public void clickOnGCConnection(){
		//il faut connecter l'utilisateur à google play games service
		GCGestion();
	}

	/// <summary>
	/// Sign-out updates the cache and fades the buttons out at once. Sign-in only sends the
	/// request, and the state changes when an event calls ConnectGPGS or DisconnectGPGS.
	/// </summary>
	private void GCGestion(){
		if (!connected) {
			PluginScript.Instance.track ("home/gpgs/signin");
			GameServices.signIn ();
		} else if (connected){
			PluginScript.Instance.track ("home/gpgs/signout");
			GameServices.signOut ();
			connected = false;
			StartCoroutine (buttonDisable (true));
		}
	}

	private void ConnectGPGS(){
		// The fade-in starts before the state is read again, so it plays even if isSignedIn then
		// reports false.
		StartCoroutine (buttonDisable (false));
		connected = GameServices.isSignedIn ();
	}

	private void DisconnectGPGS(){
		connected = false;
		StartCoroutine(buttonDisable(true));
	}

	/// <summary>
	/// co true fades the achievement and leaderboard buttons to dimmed and disables them, and false
	/// fades them back in and enables them. Twenty-one steps of 5 ms follow a 10 ms delay. For example,
	/// at i = 10 the dimming image is 0.5 grey with alpha 1 - 0.804*0.5 = 0.598.
	/// </summary>
	IEnumerator buttonDisable(bool co){
		yield return new WaitForSeconds (0.01f);
		if (co) {
			if (positionButton.gameObject.name.Equals ("Connection")) {
				modeButton.text = TextManager.translate ["res_google_connect"].ToUpper ();
			}
			Menu.Instance.boutonPlayServices.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
			// Twenty-one steps, i from 0 to 20, with the buttons disabled on each step.
			for (int i = 0; i <= 20; i++) {
				Menu.Instance.achievement.GetComponent<Image> ().color = new Color (1.0f - i / 20.0f, 1.0f - i / 20.0f, 1.0f - i / 20.0f, 1.0f - 0.804f*i/20.0f);
				Menu.Instance.achievement.GetComponent<Button> ().enabled = false;
				Menu.Instance.achievement.GetComponentInChildren<Text> ().color = new Color (0.118f*i/20.0f, 0.118f*i/20.0f, 0.118f*i/20.0f, 1.0f - 0.804f*i/20.0f);
				Menu.Instance.leaderBoard.GetComponent<Image> ().color = new Color (1.0f - i / 20.0f, 1.0f - i / 20.0f, 1.0f - i / 20.0f, 1.0f - 0.804f*i/20.0f);
				Menu.Instance.leaderBoard.GetComponentInChildren<Text> ().color = new Color (0.118f*i/20.0f, 0.118f*i/20.0f, 0.118f*i/20.0f, 1.0f - 0.804f*i/20.0f);
				Menu.Instance.leaderBoard.GetComponent<Button> ().enabled = false;
				yield return new WaitForSeconds (0.005f);
			}
		} else if (!co) {
			if (positionButton.gameObject.name.Equals ("Connection")) {
				modeButton.text = TextManager.translate ["res_google_disconnect"].ToUpper ();
			}
			Menu.Instance.boutonPlayServices.GetComponent<Image> ().color = new Color (0f,0f,0f,1.0f);
			for (int i = 0; i <= 20; i++) {
				// The reverse fade: the image goes from black at 0.196 alpha to white at 1, and
				// the text goes from 0.118 grey to black.
				Menu.Instance.achievement.GetComponent<Image> ().color = new Color (i / 20.0f, i / 20.0f, i / 20.0f, 0.196f + 0.804f*i/20.0f);
				Menu.Instance.achievement.GetComponent<Button> ().enabled = true;
				Menu.Instance.achievement.GetComponentInChildren<Text> ().color = new Color (0.118f - 0.118f*i/20.0f, 0.118f - 0.118f*i/20.0f, 0.118f - 0.118f*i/20.0f, 0.196f + 0.804f*i/20.0f);
				Menu.Instance.leaderBoard.GetComponent<Image> ().color = new Color (i / 20.0f, i / 20.0f, i / 20.0f, 0.196f + 0.804f*i/20.0f);
				Menu.Instance.leaderBoard.GetComponentInChildren<Text> ().color = new Color (0.118f - 0.118f*i/20.0f, 0.118f - 0.118f*i/20.0f, 0.118f - 0.118f*i/20.0f, 0.196f + 0.804f*i/20.0f);
				Menu.Instance.leaderBoard.GetComponent<Button> ().enabled = true;
				yield return new WaitForSeconds (0.005f);
			}
		}
	}
	//_____________________________________________________
	//fonctions gerant le pause
	public void pauseHome(){
		// Resets round state before loading Home. Time.timeScale is global and survives the load,
		// so it must go back to 1 after a pause.
		Manager.Instance.comingFromPauseHome = true;
		SkinAnim.ballDescr ();
		Manager.Instance.achievChallengeMode.val = 0;
		Score.isIncrementable = true;
		PluginScript.Instance.hidePub (0);
		UIText.i = 0;
		Time.timeScale = 1;
		MovementPanier.vitessePanier = 0;
		Score.nbrPanier = 0;
		Application.LoadLevel ("Home");
		PluginScript.Instance.track("home");
	}

	public void pauseRetry(){
		//achievement mode challenge
		Manager.Instance.achievChallengeMode.val = 0;
		// The tracking path names the mode: arcade for SinglePalier, challenge for SingleDefi, and
		// free for any other.
		PluginScript.Instance.track("pause/retry/" + (Manager.Instance.actualMode.Equals(Manager.mode.SinglePalier) ? "arcade" : (Manager.Instance.actualMode.Equals(Manager.mode.SingleDefi) ? "challenge" : "free")));
		Score.isIncrementable = true;
        PluginScript.Instance.hidePub(0);
		CanvasInGame.Instance.isGoodJob = false;
		UIText.i = 0;
		Time.timeScale = 1;
		MovementPanier.vitessePanier = 0;
		Manager.Instance.launchGame = true;
		Score.nbrPanier = 0;
		// Counts the games played. Every sixth game, or while nbrLancementPartie is a multiple of
		// 11, askvalue is set. Example: 11 becomes 12, and 12 % 6 is 0, so it is set.
		Manager.Instance.nbrParties.val = Manager.Instance.nbrParties.val + 1;

		if(Manager.Instance.nbrParties.val % 6 == 0 || Manager.Instance.nbrLancementPartie.val % 11 == 0){
			// Moves nbrLancementPartie off the multiple of 11 so it does not match again on the
			// next retry; 0 counts as a multiple and becomes 1.
			if(Manager.Instance.nbrLancementPartie.val % 11 == 0){
				Manager.Instance.nbrLancementPartie.val = Manager.Instance.nbrLancementPartie.val + 1;
			}
			Manager.Instance.askvalue.val = true;
		}
		// The game restarts through the Loading scene with launchGame set.
		Application.LoadLevel ("Loading");
	}

	public void pauseResume(){
		pauseResumefct ();
	}

	/// <summary>
	/// isActive blocks a second pause for 1.05 s of real time, which passes while the game is paused.
	/// After that, both gates open again.
	/// </summary>
	public static IEnumerator IEIsActive(){
		isActive = false;
		yield return new WaitForSecondsRealtime (1.05f);
		isActive = true;
		animFinished = true;
	}

	//_____________________________________________________
	//fonction gerant le changement de difficulte de la lourdeur des modeles
	public void changerDifficulte(){
		if (modeButton.name == "FacileText") {
			Manager.Instance.difficulte = Manager.type.Facile;
		} else if (modeButton.name == "NormalText") {
			modeButton.text = "Normal";
			Manager.Instance.difficulte = Manager.type.Normal;
		} else if (modeButton.name == "DifficileText") {
			modeButton.text = "Difficile";
			Manager.Instance.difficulte = Manager.type.Difficile;
		}
	}
	//fonction gerant la music et les sons au moment de pause
	public void clickOnMusicInGame(){
		// Flips the saved music setting and keeps the pause-menu check mark in step with it.
		Manager.Instance.Music.val = !Manager.Instance.Music.val;
		CanvasInGame.Instance.CheckMusic.SetActive (Manager.Instance.Music.val);
	}
	public void clickOnSonInGame(){
		Manager.Instance.Son.val = !Manager.Instance.Son.val;
		CanvasInGame.Instance.CheckSon.SetActive(Manager.Instance.Son.val);
		// Turning sound on restarts the ambient loop of the current world: street for world1 and
		// the other loop for world2, with nothing if neither is set. Turning it off stops both
		// loops at once.
		if (Manager.Instance.Son.val) {
			if (Manager.Instance.world1bool) {
				SoundEventManager.I.PlayLoop (Manager.Instance.sfx_ambiance_street);
			} else if (Manager.Instance.world2bool) {
				SoundEventManager.I.PlayLoop (Manager.Instance.sfx_ambiance);
			}
		}else{
			SoundEventManager.I.StopLoopNow(Manager.Instance.sfx_ambiance_street);
			SoundEventManager.I.StopLoopNow(Manager.Instance.sfx_ambiance);
		}
	}
	// sons en rapport avec le fonctionnement du jeu
	public void soundMenuClicked(){
		// The click sounds play only with sound on and no window animation running, matching the
		// clicks those gates accept.
		if (Manager.Instance.Son.val && GestionFenetres.GEAnimationIsEnded ) {
			SoundEventManager.I.PlayMulti (Manager.Instance.sfx_menuClick);
		}
	}
	public void soundNextScreenClicked(){
		if (Manager.Instance.Son.val && GestionFenetres.GEAnimationIsEnded) {
			SoundEventManager.I.PlayMulti (Manager.Instance.sfx_nextScreen);
		}
	}
	public void soundBackClicked(){
		if (Manager.Instance.Son.val && GestionFenetres.GEAnimationIsEnded) {
			SoundEventManager.I.PlayMulti (Manager.Instance.sfx_menuBack);
		}
	}
	public void soundCadeauEnough(){
		if(Manager.Instance.Son.val){
			SoundEventManager.I.PlayMulti (Manager.Instance.sfx_roulette);
		}
	}
	/// <summary>
	/// No sound plays when the player lacks enough coins.
	/// </summary>
	public void soundCadeauNotEnough(){
	}
	//fonction gerant les couleurs au debut des la rotation des buttons
	public void TextClicked1(){
		// GetComponentsInChildren includes the button itself, so its own image turns brown here
		// and is then set back to white below.
		Image[] images = positionButton.gameObject.GetComponentsInChildren<Image> ();
		Text[] texts = positionButton.gameObject.GetComponentsInChildren<Text> ();
		foreach (Image i1 in images) {
			i1.color = new Color (0.36f, 0.125f, 0.0f);
		}
		foreach (Text t1 in texts) {
			t1.color = new Color (0.36f, 0.125f, 0.0f);
		}
		positionButton.gameObject.GetComponent<Image> ().color = new Color (1f, 1f, 1f);
	}
	/// <summary>
	/// Only the child labels turn brown, and the button's image stays white.
	/// </summary>
	public void onlyTextClicked1() {
		Text[] texts = positionButton.gameObject.GetComponentsInChildren<Text> ();
		foreach (Text t1 in texts) {
			t1.color = new Color (0.36f, 0.125f, 0.0f);
		}
		positionButton.gameObject.GetComponent<Image> ().color = new Color (1f, 1f, 1f);
	}
	public void onlyImageClicked1() {
		positionButton.gameObject.GetComponent<Image> ().color = new Color (0.36f, 0.125f, 0.0f);
	}
	public void onlyImageClicked2() {
		positionButton.gameObject.GetComponent<Image> ().color = new Color (0f, 0f, 0f);
	}
	public void onlyTextClicked2() {
		Text[] texts = positionButton.gameObject.GetComponentsInChildren<Text> ();
		foreach (Text t1 in texts) {
			t1.color = new Color (0f, 0f, 0f);
		}
		positionButton.gameObject.GetComponent<Image> ().color = new Color (1f, 1f, 1f);
	}
	/// <summary>
	/// Turns children back to black and leaves the button's own image white, undoing TextClicked1.
	/// </summary>
	public void TextClicked2(){
		Image[] images = positionButton.gameObject.GetComponentsInChildren<Image> ();
		Text[] texts = positionButton.gameObject.GetComponentsInChildren<Text> ();
		foreach (Image i1 in images) {
			i1.color = new Color (0.0f, 0.0f, 0.0f);
		}
		foreach (Text t1 in texts) {
			t1.color = new Color (0.0f, 0.0f, 0.0f);
		}
		positionButton.gameObject.GetComponent<Image> ().color = new Color (1f, 1f, 1f);
	}

	//fonction gerant la rotation au moment du clic sur les buttons

	public void IconClicked(){
		// Accepted only while the shared gate is open. It colours the icon brown, starts the
		// Update wobble, and grows sizeDelta by one in each axis, so 100x40 becomes 101x41.
		if (ableToClick) {
			positionButton.gameObject.GetComponent<Image> ().color = new Color (0.36f, 0.125f, 0.0f);
			Rect rectDeModeButton = modeButton.gameObject.GetComponent<RectTransform> ().rect;
			rectDeModeButton.width = 10.0f;
			isClicked = true;
			positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta.x + 1, positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta.y + 1);
		}
	}

	public void IconClickedGC(){
		if (ableToClick) {
			positionButton.gameObject.GetComponent<Image> ().color = new Color (0.36f, 0.125f, 0.0f);
			Rect rectDeModeButton = modeButton.gameObject.GetComponent<RectTransform> ().rect;
			rectDeModeButton.width = 10.0f;
			isClicked = true;
			// Also sets GCClicked, so Update leaves this button grey, not black.
			GCClicked = true;
			positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta.x + 1, positionButton.gameObject.GetComponent<RectTransform> ().sizeDelta.y + 1);
		}
	}

	#endregion


	//fonction gerant les texts des buttons
	public void modeFunction(){
		// Acts only for the label named PalierSuivant. At the end of a challenge it shows the goal
		// of the next level: 5 + tempsReduit, 3 + difficultyRebond, or 15 + 5 × difficultyScore.
		// For example, difficultyScore 2 gives 25.
		if (modeButton.name.Equals ("PalierSuivant")) {
			if (Manager.Instance.etatGame.Equals (Manager.etat.onEnd)) {
				if (Manager.Instance.actualMode.Equals (Manager.mode.SingleDefi)) {
					if (Manager.Instance.typeDefi.Equals (Manager.defi.PanierDaffileTemps)) {
						modeButton.text = TextManager.translate["res_objective_challenge_daffile"].Replace("%1d",""+(5+Manager.Instance.tempsReduit)).ToUpper();
					}
					if (Manager.Instance.typeDefi.Equals (Manager.defi.rebondMurTemps)) {
						modeButton.text = TextManager.translate["res_objective_challenge_rebond"].Replace("%1d",""+(3+Manager.Instance.difficultyRebond)).ToUpper();
					}
					if (Manager.Instance.typeDefi.Equals (Manager.defi.scoreTemps)) {
						modeButton.text = TextManager.translate["res_objective_challenge_score"].Replace("%1d",""+(15+5*Manager.Instance.difficultyScore)).ToUpper();
					}
				}
			} else if (Manager.Instance.etatGame.Equals (Manager.etat.onLose)) {
				// On a loss, the lose text goes to the first Text under the button, which may be a
				// different Text from modeButton.
				positionButton.GetComponentInChildren<Text> ().text = TextManager.translate["res_lose"].ToUpper();
			}
		}
	}
}
