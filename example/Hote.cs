// L'hote joue le role du moteur : il construit les scenes Home et Ingame comme l'editeur les a
// construites, fait tourner des images de 1/50 s et donne les clics et les touches lus sur l'entree
// standard, une commande par ligne.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Hote {

	/// <summary>
	/// Length of one frame in seconds, so 50 frames make one second of wait.
	/// </summary>
	public const float image = 0.02f;
	/// <summary>
	/// Name of the level whose objects are in objets; Suivre compares it with
	/// Application.loadedLevelName.
	/// </summary>
	private static string construit;
	/// <summary>
	/// Objects made by the scene builders and searched by name in Trouver; each build starts the
	/// list afresh.
	/// </summary>
	private static readonly List<GameObject> objets = new List<GameObject> ();

	public static void Main () {
		// Home is built and given one frame before the first command, so Manager.Instance and
		// Menu.Instance are set by the time commands run.
		Charger ("Home");
		string ligne;
		while ((ligne = Console.ReadLine ()) != null) {
			Executer (ligne);
		}
	}

	public static void Executer (string ligne) {
		Console.WriteLine ("> " + ligne);
		// The first word picks the command and the following words are its arguments, e.g. "set
		// Money 100" calls Regler("Money", "100").
		string[] mots = ligne.Trim ().Split (' ');
		switch (mots [0]) {
		case "click": Cliquer (mots [1]); break;
		// Key names ignore case, so "key escape" gives KeyCode.Escape.
		case "key": Touche ((KeyCode)Enum.Parse (typeof(KeyCode), mots [1], true)); break;
		// Parsed with the invariant culture, so the decimal mark is always a dot, as in "wait
		// 1.5".
		case "wait": Attendre (float.Parse (mots [1], CultureInfo.InvariantCulture)); break;
		case "load": Charger (mots [1]); break;
		case "set": Regler (mots [1], mots [2]); break;
		case "show": Montrer (mots [1]); break;
		default: Console.WriteLine ("unknown command: " + ligne); break;
		}
	}

	public static void Charger (string niveau) {
		Application.LoadLevel (niveau);
		// Cleared so that Suivre rebuilds even when the level loaded has the same name as the one
		// built, e.g. "load Home" while on Home.
		construit = null;
		Suivre ();
	}

	// construit le niveau que le jeu a demande ; l'ecran de chargement passe directement a Ingame
	private static void Suivre () {
		// Loops because the frame run after a build can itself load a level (a script calling
		// LoadLevel in Awake, Start or Update); each pass builds the level then named, until a
		// frame leaves the name unchanged.
		while (construit != Application.loadedLevelName) {
			// "Loading" is never built: it is swapped for Ingame before anything is made, so
			// Ingame is what gets built.
			if (Application.loadedLevelName.Equals ("Loading")) {
				Application.LoadLevel ("Ingame");
			}
			construit = Application.loadedLevelName;
			// Objects kept by DontDestroyOnLoad survive the load, but from here on Trouver no
			// longer finds them.
			objets.Clear ();
			if (construit.Equals ("Home")) {
				Home ();
			} else {
				Ingame ();
			}
			// This frame wakes and starts the new scripts: Awake, then Start.
			MonoBehaviour.Frame (image);
		}
	}

	public static void Attendre (float secondes) {
		// The frame count is secondes / 0.02 rounded by Math.Round, which rounds halves to even:
		// "wait 1" runs 50 frames, "wait 0.01" gives 0.5 and runs none, and a negative wait runs
		// none.
		for (int i = 0; i < Math.Round (secondes / image); i++) {
			MonoBehaviour.Frame (image);
		}
	}

	public static void Touche (KeyCode touche) {
		// The key is held for exactly one frame and then reset to None, so GetKeyDown is true only
		// in that frame's Updates.
		Input.keyPressed = touche;
		MonoBehaviour.Frame (image);
		Input.keyPressed = KeyCode.None;
	}

	public static void Cliquer (string nom) {
		// The ?. covers a missing object, for which Trouver has already printed a message.
		Button bouton = Trouver (nom)?.GetComponent<Button> ();
		// A click needs an enabled Button on an object active in the hierarchy; a button that is
		// active but scaled to zero can still be clicked. An object found without a Button prints
		// nothing.
		if (bouton != null && bouton.enabled && bouton.gameObject.activeInHierarchy) {
			bouton.onClick.Invoke ();
			// A listener may have called LoadLevel; that level is built here before the next
			// command.
			Suivre ();
		} else if (bouton != null) {
			Console.WriteLine (nom + " cannot be clicked");
		}
	}

	// l'objet de ce nom, de preference actif et visible
	public static GameObject Trouver (string nom) {
		// Several objects share a name, such as the two BackButton objects. The active ones come
		// first, then those that Visible reports; the sort is stable, so ties keep build order and
		// the first one built wins.
		GameObject g = objets.Where (o => o.name.Equals (nom)).OrderByDescending (o => o.activeInHierarchy).ThenByDescending (Visible).FirstOrDefault ();
		if (g == null) {
			Console.WriteLine ("no " + nom + " in " + construit);
		}
		return g;
	}

	private static bool Visible (GameObject g) {
		// Walks up to the root. Any ancestor with an x scale of 0 hides the object, and only x is
		// checked, so a zero y or z still counts as visible.
		for (Transform t = g.transform; t != null; t = t.parent) {
			if (t.localScale.x == 0f) {
				return false;
			}
		}
		return true;
	}

	// FIELD VALUE : un champ du Manager, ou la val d'une valeur sauvegardee
	private static void Regler (string champ, string valeur) {
		// GetField with no flags finds only public fields, and the name must match exactly, case
		// included.
		FieldInfo f = typeof(Manager).GetField (champ);
		if (f == null) {
			Console.WriteLine ("no field " + champ + " in Manager");
			return;
		}
		// A field whose type has a val property (SavedInt, SavedBool) is set through val, which
		// writes to PlayerPrefs. For "set Money 100", FieldType is SavedInt, val is an int, and
		// "100" becomes 100.
		PropertyInfo val = f.FieldType.GetProperty ("val");
		Type t = val != null ? val.PropertyType : f.FieldType;
		// Enum names parse case-sensitively ("set difficulte Normal"); other types go through
		// Convert ("set multi true").
		object v = t.IsEnum ? Enum.Parse (t, valeur) : Convert.ChangeType (valeur, t, CultureInfo.InvariantCulture);
		if (val != null) {
			val.SetValue (f.GetValue (Manager.Instance), v);
		} else {
			f.SetValue (Manager.Instance, v);
		}
	}

	private static void Montrer (string nom) {
		GameObject g = Trouver (nom);
		if (g == null) {
			return;
		}
		Image img = g.GetComponent<Image> ();
		// Looks at the object first and then at its active descendants; for a button this finds
		// the label Text.
		Text txt = g.GetComponentInChildren<Text> ();
		// Prints, for example, "PlayButton: active True, scale 1.00, rotation z 0.000", then the
		// image colour and the text when there are any.
		Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0}: active {1}, scale {2:0.00}, rotation z {3:0.000}{4}{5}", nom, g.activeInHierarchy,
			g.transform.localScale.x, g.transform.rotation.z,
			img == null ? "" : string.Format (CultureInfo.InvariantCulture, ", image ({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", img.color.r, img.color.g, img.color.b, img.color.a),
			txt == null ? "" : ", text \"" + txt.text + "\""));
	}

	//_____________________________________________________
	//construction des scenes

	private static GameObject Objet (string nom, GameObject parent) {
		GameObject g = new GameObject (nom);
		// A null parent leaves the object at the root.
		g.transform.SetParent (parent?.transform);
		objets.Add (g);
		return g;
	}

	private static Text Texte (string nom, GameObject parent) {
		return Objet (nom, parent).AddComponent<Text> ();
	}

	// un panneau qui entre et sort, cache au depart
	private static GameObject Panneau (string nom, GameObject parent, bool actif = true) {
		GameObject g = Objet (nom, parent);
		// Enable is set before SetActive because SetActive wakes GEAnim at once, and its Awake
		// reads Enable to decide whether the panel starts hidden.
		g.AddComponent<GEAnim> ().m_ScaleOut.Enable = true;
		// A panel built with actif false, such as MODECad2, stays inactive until game code
		// activates it.
		g.SetActive (actif);
		return g;
	}

	// un bouton avec son image, son label nom + "Text" et son UIGestion, relie comme dans l'editeur
	private static UIGestion Bouton (string nom, GameObject parent, params Func<UIGestion, Action>[] onClick) {
		GameObject g = Objet (nom, parent);
		g.AddComponent<Image> ();
		UIGestion ui = g.AddComponent<UIGestion> ();
		ui.positionButton = g.AddComponent<Button> ();
		// The label is a child named nom + "Text", so "show PlayButtonText" finds it.
		ui.modeButton = Texte (nom + "Text", g);
		// Each Func gets this button's UIGestion, so u => u.IconClicked binds that button's own
		// method. Listeners run in the order given, so PlayButton's naviguer sets Manager.naviguer
		// before changeUI reads it.
		foreach (Func<UIGestion, Action> appel in onClick) {
			ui.positionButton.onClick.AddListener (appel (ui));
		}
		return ui;
	}

	private static GameObject Balles (string nom, GameObject parent) {
		GameObject g = Objet (nom, parent);
		// There are three children, nom0 to nom2; SkinAnim.changeSkinBall keeps active only the
		// one whose index equals SkinAnim.skin.
		g.AddComponent<SkinAnim> ().balls = new[] { Objet (nom + "0", g), Objet (nom + "1", g), Objet (nom + "2", g) };
		return g;
	}

	private static void Home () {
		// A new Manager is made at each build of Home; its Awake destroys it again if one from an
		// earlier build is kept.
		Objet ("Manager", null).AddComponent<Manager> ();
		Menu menu = Objet ("Menu", null).AddComponent<Menu> ();
		// GestionFenetres shares its object with a UIGestion because retour calls
		// GetComponent<UIGestion>().ESCchangeUI().
		GestionFenetres fenetres = Bouton ("UIGestion", null).gameObject.AddComponent<GestionFenetres> ();
		// Ignores its UIGestion, so every back button calls the same GestionFenetres.retour.
		Func<UIGestion, Action> retour = u => fenetres.retour;

		GameObject HOME = menu.HOME = Panneau ("HOME", null);
		menu.boutonPlayServices = Bouton ("BtnGameCenter", HOME, u => u.IconClickedGC, u => u.clickOnGCConnection).gameObject;
		menu.leaderBoard = Bouton ("LeaderBoard", HOME, u => u.clickOnLeaderBoard).gameObject;
		menu.achievement = Bouton ("Achievement", HOME, u => u.clickOnAchievement).gameObject;
		Bouton ("PlayButton", HOME, u => u.soundNextScreenClicked, u => () => fenetres.naviguer ("UIHomeToMode"), u => u.changeUI);
		Bouton ("SettingsButton", HOME, u => u.soundNextScreenClicked, u => () => fenetres.naviguer ("UIHomeToParametre"), u => u.changeUI);
		Bouton ("MoreGamesButton", HOME, u => u.TextClicked1, u => u.soundMenuClicked, u => u.clickOnMoreGames, u => u.TextClicked2);
		Bouton ("ShareButton", HOME, u => u.IconClicked, u => u.clickOnShare);
		Bouton ("FacebookButton", HOME, u => u.IconClicked, u => u.clickOnFaceBook);
		Bouton ("NewsLetterButton", HOME, u => u.IconClicked, u => u.clickOnNewsLetter);
		Bouton ("RateButton", HOME, u => u.clickOnRate);
		Bouton ("AppOfTheDay", HOME, u => u.clickOnAppOfTheDay);

		GameObject MODE = menu.MODE = Panneau ("MODE", null);
		// ModeFree gets its own scale-out animation, so it starts hidden like the panels.
		Bouton ("ModeFree", MODE, u => u.soundNextScreenClicked).gameObject.AddComponent<GEAnim> ().m_ScaleOut.Enable = true;
		Bouton ("BackButton", MODE, u => u.soundBackClicked, retour);
		menu.MODECad1 = Panneau ("MODECad1", MODE);
		menu.ModeMSTRv1 = Texte ("ModeMSTRv1", menu.MODECad1);
		menu.MODEv1 = Texte ("MODEv1", menu.MODECad1);
		Bouton ("GiftButton", menu.MODECad1, u => u.soundCadeauNotEnough);
		menu.MODECad2 = Panneau ("MODECad2", MODE, false);
		menu.ModeMSTRv2 = Texte ("ModeMSTRv2", menu.MODECad2);
		menu.MODEv2 = Texte ("MODEv2", menu.MODECad2);
		Bouton ("GiftButton", menu.MODECad2, u => u.soundCadeauEnough);

		GameObject PARA = menu.PARA = Panneau ("PARA", null);
		Bouton ("BackButton", PARA, u => u.soundBackClicked, retour);
		Bouton ("PrivacyPolicyButton", PARA, u => u.onlyImageClicked1, u => u.clickOnPrivacyPolicy, u => u.onlyImageClicked2);
		menu.Connection = Bouton ("Connection", PARA, u => u.soundMenuClicked, u => u.clickOnGCConnection).gameObject;
		Bouton ("Facile", PARA, u => u.changerDifficulte);
		Bouton ("Normal", PARA, u => u.changerDifficulte);
		Bouton ("Difficile", PARA, u => u.changerDifficulte);
		// coche is a child of the AskAgain button.
		menu.coche = Objet ("coche", Bouton ("AskAgain", PARA, u => u.clickOnAskAgain).gameObject);
		Bouton ("AskAgainOff", PARA, u => u.clickOnAskAgain);
		menu.PARACad1 = Panneau ("PARACad1", PARA);
		menu.SetMSTRv1 = Texte ("SetMSTRv1", menu.PARACad1);
		menu.PARAv1 = Texte ("PARAv1", menu.PARACad1);
		menu.PARACad2 = Panneau ("PARACad2", PARA, false);
		menu.SetMSTRv2 = Texte ("SetMSTRv2", menu.PARACad2);
		menu.PARAv2 = Texte ("PARAv2", menu.PARACad2);

		GameObject QUIT = menu.QUIT = Panneau ("QUIT", null);
		Bouton ("OuiButton", QUIT, u => u.soundMenuClicked);
		Bouton ("NonButton", QUIT, u => u.soundNextScreenClicked, u => () => fenetres.naviguer ("UIQuitterToHome"), u => u.changeUI);
		Bouton ("OtherGamesButton", QUIT, u => u.onlyTextClicked1, u => u.clickOnOtherGames, u => u.onlyTextClicked2);

		menu.popUpVideo = Objet ("popUpVideo", null);
		Bouton ("VideoButton", menu.popUpVideo, u => u.clickOnVideo);
		menu.flecheDMenu = Balles ("flecheDMenu", menu.popUpVideo);
		menu.arrierePlan = Objet ("arrierePlan", null);
	}

	private static void Ingame () {
		CanvasInGame canvas = Objet ("CanvasInGame", null).AddComponent<CanvasInGame> ();
		Bouton ("PauseButton", null, u => u.pauseResume);
		GameObject PAUSE = canvas.PAUSE = Panneau ("PAUSE", null);
		Bouton ("ResumeButton", PAUSE, u => u.pauseResume);
		Bouton ("HomeButton", PAUSE, u => u.pauseHome);
		Bouton ("RetryButton", PAUSE, u => u.pauseRetry);
		canvas.CheckMusic = Objet ("CheckMusic", Bouton ("MusicButton", PAUSE, u => u.clickOnMusicInGame).gameObject);
		canvas.CheckSon = Objet ("CheckSon", Bouton ("SonButton", PAUSE, u => u.clickOnSonInGame).gameObject);
		canvas.BackGround = Objet ("BackGround", null);
		// The background starts inactive, so Trouver ranks it after any active object of the same
		// name.
		canvas.BackGround.SetActive (false);
		canvas.Spheres = Objet ("Spheres", null);

		// GOODJOB has no GEAnim, so it and its children are active and visible from the start.
		GameObject GOODJOB = Objet ("GOODJOB", null);
		canvas.GJScoreText = Texte ("GJScoreText", GOODJOB);
		canvas.GJCad1 = Objet ("GJCad1", GOODJOB);
		canvas.GJSTRv1 = Texte ("GJSTRv1", canvas.GJCad1);
		canvas.GJv1 = Texte ("GJv1", canvas.GJCad1);
		canvas.GJCad2 = Panneau ("GJCad2", GOODJOB, false);
		canvas.GJSTRv2 = Texte ("GJSTRv2", canvas.GJCad2);
		canvas.GJv2 = Texte ("GJv2", canvas.GJCad2);
		Bouton ("FacebookGoodJob", GOODJOB, u => u.IconClicked, u => u.clickOnFacebookGoodJob);
		canvas.popUpVideo = Objet ("popUpVideo", GOODJOB);
		Bouton ("VideoButton", canvas.popUpVideo, u => u.clickOnVideo);
		canvas.flecheDIngame = Balles ("flecheDIngame", canvas.popUpVideo);
		canvas.arrierePlan = Objet ("arrierePlan", GOODJOB);

		// gift and PalierSuivant get no listeners: clicking them runs nothing except Suivre.
		Bouton ("gift", null);
		UIGestion palier = Bouton ("PalierSuivant", null);
		// modeButton now points at a Text on the button object itself, and the label child built
		// by Bouton remains.
		palier.modeButton = palier.gameObject.AddComponent<Text> ();
		// Apparition starts its wait at the first frame. After 2 s of game time, about 100 frames
		// at timeScale 1, it scales the popup to zero, and Visible then reports false.
		palier.gameObject.AddComponent<Apparition> ();
		// The name "Ball" makes SkinAnim.Awake register this object as the in-game ball.
		Balles ("Ball", null);
	}
}
