/*
 * Keeps the game's shared state on one Manager that outlives level loads. Awake makes the first
 * instance Manager.Instance and marks it kept, and any later copy destroys its own object. Plain
 * fields hold the session state and the sound names. The SavedInt and SavedBool fields read and
 * write PlayerPrefs under their key on every access to val, so the Manager itself holds none of
 * those values.
 */
using UnityEngine;

// etat du jeu, garde d'une scene a l'autre
public class Manager : MonoBehaviour {

	public static Manager Instance;

	public enum uiNavigation { UIModeToHome, UIHomeToMode, UIHomeToParametre, UIParametreToHome, UIHomeToQuitter, UIQuitterToHome }
	public enum mode { SinglePalier, SingleDefi, free }
	public enum type { Facile, Normal, Difficile }
	public enum etat { onEnd, onLose }
	public enum defi { PanierDaffileTemps, rebondMurTemps, scoreTemps }

	/// <summary>
	/// Starts at UIModeToHome, the first member. GestionFenetres.retour matches none of its three
	/// cases for that value and turns it into UIHomeToQuitter.
	/// </summary>
	public uiNavigation naviguer;	//fenetre ou se trouve le joueur
	public mode actualMode;
	public type difficulte;
	public etat etatGame;
	public defi typeDefi;
	public bool multi;
	public bool isClickedOnCadeau;
	public bool videoPopUp;
	public bool videoClickWait;
	public bool arrierePlanUp;
	public bool comingFromPauseHome;
	public bool launchGame;
	public bool world1bool;
	public bool world2bool;
	public int tempsReduit;
	public int difficultyRebond;
	public int difficultyScore;
	public string moneyString;

	//noms des sons
	public string music_menu = "music_menu";
	public string sfx_menuClick = "sfx_menuClick";
	public string sfx_menuBack = "sfx_menuBack";
	public string sfx_nextScreen = "sfx_nextScreen";
	public string sfx_roulette = "sfx_roulette";
	public string sfx_ambiance = "sfx_ambiance";
	public string sfx_ambiance_street = "sfx_ambiance_street";

	//valeurs sauvegardees
	public SavedInt Money = new SavedInt ("Money");
	public SavedInt achievFacebook = new SavedInt ("achievFacebook");
	public SavedInt achievShare = new SavedInt ("achievShare");
	public SavedInt achievNewsLetter = new SavedInt ("achievNewsLetter");
	public SavedInt achievMoreGames = new SavedInt ("achievMoreGames");
	public SavedInt achievChallengeMode = new SavedInt ("achievChallengeMode");
	public SavedInt nbrParties = new SavedInt ("nbrParties");
	public SavedInt nbrLancementPartie = new SavedInt ("nbrLancementPartie");
	public SavedBool Music = new SavedBool ("Music", true);
	public SavedBool Son = new SavedBool ("Son", true);
	public SavedBool isTutorial = new SavedBool ("isTutorial", false);
	public SavedBool noAsk = new SavedBool ("noAsk", false);
	public SavedBool askvalue = new SavedBool ("askvalue", false);

	void Awake () {
		// A Manager made by a later build of Home finds the kept one and destroys its own object,
		// along with anything under it.
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public class SavedInt {
		private readonly string cle;
		public SavedInt (string cle) { this.cle = cle; }
		/// <summary>
		/// A key that was never set reads 0, e.g. Money before any write.
		/// </summary>
		public int val { get { return PlayerPrefs.GetInt (cle); } set { PlayerPrefs.SetInt (cle, value); } }
	}

	public class SavedBool {
		private readonly string cle;
		private readonly bool defaut;
		public SavedBool (string cle, bool defaut) { this.cle = cle; this.defaut = defaut; }
		/// <summary>
		/// Stored as 1 or 0. A missing key gives defaut, so Music and Son read true until they are
		/// set, and any stored value other than 1 reads false.
		/// </summary>
		public bool val { get { return PlayerPrefs.GetInt (cle, defaut ? 1 : 0) == 1; } set { PlayerPrefs.SetInt (cle, value ? 1 : 0); } }
	}
}
