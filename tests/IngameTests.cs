/*
 * Exercises the Ingame canvas: pause and resume, the Home and Retry buttons, the sound toggle, the
 * end-of-round popup and the state shown when the level starts. Tests load the level with
 * Jeu.Charger, which resets Time.timeScale to 1 and turns sound on. They then click by object name
 * through Hote and read Manager.Instance, CanvasInGame.Instance and SoundEventManager.I. Ambience
 * volume is read from each sound config's globalMulVolume, which the pause halves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IngameTests {

	static Manager M { get { return Manager.Instance; } }

	/// <summary>
	/// Looks up the sound's config by name and returns its global volume multiplier.
	/// </summary>
	static float Volume (string son) {
		return SoundEventManager.I.findcfg (son).globalMulVolume;
	}

	[Fact]
	public void PauseAndResumeComeInTurnOnRealTime () {
		Jeu.Charger ("Ingame");
		// The 2.1 s wait clears the level popup, which blocks the pause button until it has gone.
		Hote.Attendre (2.1f);
		// A time scale other than 1 shows that resuming restores the value held before the pause,
		// not a fixed 1.
		Time.timeScale = 1.5f;
		Hote.Cliquer ("PauseButton");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (CanvasInGame.Instance.BackGround.activeSelf);
		Assert.False (CanvasInGame.Instance.Spheres.activeSelf);
		Assert.Equal (0.5f, Volume (M.sfx_ambiance));
		Assert.Equal (0.5f, Volume (M.sfx_ambiance_street));
		// Resume pressed while the pause panel is still animating in is ignored, so time stays
		// frozen.
		Hote.Cliquer ("ResumeButton");
		Assert.Equal (0f, Time.timeScale);

		Hote.Attendre (1.1f);
		Assert.Equal (1f, Jeu.Echelle ("PAUSE"), 3);
		Hote.Cliquer ("ResumeButton");
		Assert.Equal (1.5f, Time.timeScale);
		Assert.Equal (1f, Volume (M.sfx_ambiance));
		Assert.Equal (1f, Volume (M.sfx_ambiance_street));
		// The background stays on during the closing animation and is gone 1.1 s later, when
		// pausing works again.
		Assert.True (CanvasInGame.Instance.BackGround.activeSelf);
		Hote.Attendre (1.1f);
		Assert.False (CanvasInGame.Instance.BackGround.activeSelf);
		Hote.Cliquer ("PauseButton");
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void TheLevelPopupBlocksThePauseUntilItHasGone () {
		Jeu.Charger ("Ingame");
		// Pressed straight after loading, while the popup is up, so time keeps running at 1.
		Hote.Cliquer ("PauseButton");
		Assert.Equal (1f, Time.timeScale);
		Hote.Attendre (2.1f);
		Assert.False (Apparition.popIsUp);
		Hote.Cliquer ("PauseButton");
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void HomeFromThePauseResetsTheRun () {
		Jeu.Charger ("Ingame");
		Hote.Attendre (2.1f);
		Hote.Cliquer ("PauseButton");
		// Run counters are set to non-zero values so the Home button can be seen to reset them,
		// along with the time scale.
		Score.nbrPanier = 5;
		Score.isIncrementable = false;
		UIText.i = 3;
		MovementPanier.vitessePanier = 2f;
		Hote.Cliquer ("HomeButton");
		Assert.Equal ("Home", Application.loadedLevelName);
		Assert.Equal (0, Score.nbrPanier);
		Assert.True (Score.isIncrementable);
		Assert.Equal (0, UIText.i);
		Assert.Equal (0f, MovementPanier.vitessePanier);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void RetryCountsTheGameAndAsksOnTheEleventhLaunch () {
		Jeu.Charger ("Ingame");
		M.actualMode = Manager.mode.SingleDefi;
		// With 2 games and 11 launches counted, Retry raises them to 3 and 12, tracks the retry
		// under the challenge label for SingleDefi, sets askvalue and reloads Ingame.
		M.nbrParties.val = 2;
		M.nbrLancementPartie.val = 11;
		M.askvalue.val = false;
		Hote.Cliquer ("RetryButton");
		Assert.Contains ("PluginScript.track(pause/retry/challenge)", Jeu.Vider ());
		Assert.Equal (3, M.nbrParties.val);
		Assert.Equal (12, M.nbrLancementPartie.val);
		Assert.True (M.askvalue.val);
		Assert.Equal ("Ingame", Application.loadedLevelName);
	}

	[Fact]
	public void SoundToggleStopsBothLoopsAndRestartsTheActiveWorld () {
		Jeu.Charger ("Ingame");
		// Only world 1 is flagged, so turning sound back on restarts just the street ambience,
		// though both loops were playing before.
		M.world1bool = true;
		M.world2bool = false;
		SoundEventManager.I.PlayLoop (M.sfx_ambiance);
		SoundEventManager.I.PlayLoop (M.sfx_ambiance_street);
		Hote.Cliquer ("SonButton");
		Assert.False (M.Son.val);
		Assert.False (CanvasInGame.Instance.CheckSon.activeSelf);
		Assert.Empty (SoundEventManager.I.loops);
		Hote.Cliquer ("SonButton");
		Assert.True (M.Son.val);
		Assert.True (CanvasInGame.Instance.CheckSon.activeSelf);
		Assert.Equal (new[] { M.sfx_ambiance_street }, SoundEventManager.I.loops);
	}

	[Fact]
	public void ThePopupShowsTheChallengeObjectiveOrTheLoss () {
		Jeu.Charger ("Ingame");
		M.actualMode = Manager.mode.SingleDefi;
		M.etatGame = Manager.etat.onEnd;
		M.typeDefi = Manager.defi.scoreTemps;
		M.difficultyScore = 2;
		// One 0.02 s frame is enough for the popup text to follow etatGame; with scoreTemps at
		// difficulty 2 it reads SCORE 25 POINTS.
		Hote.Attendre (0.02f);
		Assert.Equal ("SCORE 25 POINTS", Jeu.Composant<UnityEngine.UI.Text> ("PalierSuivant").text);
		M.etatGame = Manager.etat.onLose;
		Hote.Attendre (0.02f);
		Assert.Equal ("YOU LOSE", Jeu.Composant<UnityEngine.UI.Text> ("PalierSuivant").text);
	}

	[Fact]
	public void IngameStartShowsTheCoinsLeftTheCheckmarksAndTheSkin () {
		Jeu.Charger ("Home");
		M.Money.val = 50;
		M.Music.val = false;
		M.isClickedOnCadeau = false;
		Score.nbrPanier = 12;
		SkinAnim.skin = 1;
		// Hote.Charger is called directly, so the coins, basket count and skin set on Home carry
		// into Ingame: 50 coins with 12 baskets shows 38 on the gift button, and skin 1 leaves
		// only Ball1 active.
		Hote.Charger ("Ingame");
		// nbrPanier here and Music at the end are put back because Manager.Instance and these
		// statics outlive the test.
		Score.nbrPanier = 0;
		Assert.Equal ("38", Jeu.Composant<UIGestion> ("gift").modeButton.text);
		Assert.False (CanvasInGame.Instance.CheckMusic.activeSelf);
		Assert.True (CanvasInGame.Instance.CheckSon.activeSelf);
		Assert.Equal (new[] { false, true, false }, new[] { "Ball0", "Ball1", "Ball2" }.Select (b => Hote.Trouver (b).activeSelf));
		M.Music.val = true;
	}
}
