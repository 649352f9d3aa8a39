using System;
using System.IO;
using AndroidPlugin;
using UnityEngine;
using UnityEngine.UI;

// construit les niveaux avec le code de l'exemple et garde ce que les stand-ins impriment
static class Jeu {

	private static StringWriter sortie = new StringWriter ();

	public static void Charger (string niveau) {
		if (Manager.Instance == null) {
			Hote.Charger ("Home");
		}
		GameServices.signOut ();
		Manager.Instance.Son.val = true;
		GestionFenetres.GEAnimationIsEnded = true;
		Time.timeScale = 1f;
		Hote.Charger (niveau);
		Vider ();
	}

	// ce qui a ete imprime depuis le dernier appel
	public static string Vider () {
		string texte = sortie.ToString ();
		sortie = new StringWriter ();
		Console.SetOut (sortie);
		return texte;
	}

	public static float Echelle (string nom) {
		return Hote.Trouver (nom).transform.localScale.x;
	}

	public static T Composant<T> (string nom) {
		return Hote.Trouver (nom).GetComponent<T> ();
	}

	public static Color Couleur (string nom) {
		return Composant<Image> (nom).color;
	}
}
