using System.Collections;
using UnityEngine;

// popup de niveau "PalierSuivant" : il reste affiche 2 s de jeu puis disparait
public class Apparition : MonoBehaviour {

	public static bool popIsUp;	//le popup est affiche

	void Start () {
		StartCoroutine (Disparition ());
	}

	IEnumerator Disparition () {
		yield return new WaitForSeconds (2f);
		transform.localScale = new Vector3 (0, 0, 0);
		popIsUp = false;
	}
}
