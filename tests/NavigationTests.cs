/*
 * Checks moves between the Home menu panels HOME, MODE, PARA and QUIT. Each panel's state is read
 * from its x scale after a 1.1 s wait for the window animation. The tests also check the tracking,
 * ad and sound calls each move prints, as gathered by Jeu.Vider, and how the LeaderBoard and
 * Achievement buttons look when signed out at start.
 */
using Xunit;

public class NavigationTests {

	[Fact]
	public void HomeStartsWithHomeInAndTheGameServicesButtonsDimmed () {
		Jeu.Charger ("Home");
		Hote.Attendre (1.1f);
		Assert.Equal (1f, Jeu.Echelle ("HOME"), 3);
		foreach (string panneau in new[] { "MODE", "PARA", "QUIT" }) {
			Assert.Equal (0f, Jeu.Echelle (panneau));
		}
		foreach (string bouton in new[] { "LeaderBoard", "Achievement" }) {
			// Signed out, both buttons are dimmed to about 0.197 alpha and disabled.
			Assert.Equal (0.197f, Jeu.Couleur (bouton).a, 3);
			Assert.False (Jeu.Composant<UnityEngine.UI.Button> (bouton).enabled);
		}
		Assert.Equal ("PLAY", Jeu.Composant<UIGestion> ("PlayButton").modeButton.text);
	}

	[Fact]
	public void PlayLeadsToModeAndTheBackKeyLeadsHome () {
		Jeu.Charger ("Home");
		Hote.Cliquer ("PlayButton");
		Hote.Attendre (1.1f);
		Assert.Equal (1f, Jeu.Echelle ("MODE"), 3);
		Assert.Equal (0f, Jeu.Echelle ("HOME"), 3);
		string sortie = Jeu.Vider ();
		Assert.Contains ("PluginScript.track(home/mode)", sortie);
		Assert.Contains ("PluginScript.showPub(0)", sortie);

		// Escape on MODE goes back to HOME and plays the back sound.
		Hote.Touche (UnityEngine.KeyCode.Escape);
		Hote.Attendre (1.1f);
		Assert.Equal (1f, Jeu.Echelle ("HOME"), 3);
		Assert.Equal (0f, Jeu.Echelle ("MODE"), 3);
		Assert.Contains ("SoundEventManager.Play(sfx_menuBack)", Jeu.Vider ());
	}

	[Fact]
	public void TheBackKeyAtHomeLeadsToQuitAndNoLeadsHome () {
		Jeu.Charger ("Home");
		Hote.Attendre (1.1f);
		// Escape at HOME opens QUIT instead and tracks home/quit; NonButton then returns to HOME.
		Hote.Touche (UnityEngine.KeyCode.Escape);
		Hote.Attendre (1.1f);
		Assert.Equal (1f, Jeu.Echelle ("QUIT"), 3);
		Assert.Equal (0f, Jeu.Echelle ("HOME"), 3);
		Assert.Contains ("PluginScript.track(home/quit)", Jeu.Vider ());

		Hote.Cliquer ("NonButton");
		Hote.Attendre (1.1f);
		Assert.Equal (1f, Jeu.Echelle ("HOME"), 3);
		Assert.Equal (0f, Jeu.Echelle ("QUIT"), 3);
	}

	[Fact]
	public void MenuSoundsWaitForTheWindowAnimation () {
		Jeu.Charger ("Home");
		Hote.Cliquer ("PlayButton");
		Jeu.Vider ();
		// Clicked during the Play transition, the button gives no click sound; after 1.1 s the
		// same click plays it.
		Hote.Cliquer ("MoreGamesButton");
		Assert.DoesNotContain ("sfx_menuClick", Jeu.Vider ());
		Hote.Attendre (1.1f);
		Hote.Cliquer ("MoreGamesButton");
		Assert.Contains ("SoundEventManager.PlayMulti(sfx_menuClick)", Jeu.Vider ());
	}
}
