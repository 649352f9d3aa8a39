using System;
using System.Collections;
using UnityEngine;

// gestion des fenetres de la scene Home, a cote de UIGestion sur l'objet "UIGestion"
public class GestionFenetres : MonoBehaviour {

	public static bool cadeauUp;	//la fenetre cadeau est affichee
	public static bool videoIcnUp;	//l'icone video est affichee
	public static bool GEAnimationIsEnded = true;	//aucune fenetre n'est en mouvement

	// une fenetre bouge pendant 1 s, le Time par defaut des animations
	public static IEnumerator GEAnimation () {
		GEAnimationIsEnded = false;
		yield return new WaitForSecondsRealtime (1f);
		GEAnimationIsEnded = true;
	}

	// appele par les boutons avant UIGestion.changeUI
	public void naviguer (string transition) {
		Manager.Instance.naviguer = (Manager.uiNavigation)Enum.Parse (typeof(Manager.uiNavigation), transition);
	}

	// chemin de retour depuis la fenetre ou se trouve le joueur
	public void retour () {
		if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToMode)) {
			Manager.Instance.naviguer = Manager.uiNavigation.UIModeToHome;
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToParametre)) {
			Manager.Instance.naviguer = Manager.uiNavigation.UIParametreToHome;
		} else if (Manager.Instance.naviguer.Equals (Manager.uiNavigation.UIHomeToQuitter)) {
			Manager.Instance.naviguer = Manager.uiNavigation.UIQuitterToHome;
		} else {
			Manager.Instance.naviguer = Manager.uiNavigation.UIHomeToQuitter;
		}
		GetComponent<UIGestion> ().ESCchangeUI ();
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && GEAnimationIsEnded) {
			retour ();
		}
	}
}
