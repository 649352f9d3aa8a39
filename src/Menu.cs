/*
 * Holds the Home scene's panels, buttons and texts for other scripts; the scene builder fills the
 * fields, and Awake makes the latest Menu the static Instance.
 */
using UnityEngine;
using UnityEngine.UI;

// objets de la scene Home que les boutons utilisent
public class Menu : MonoBehaviour {

	public static Menu Instance;

	public GameObject HOME, MODE, PARA, QUIT;
	public GameObject achievement, leaderBoard, Connection, boutonPlayServices;
	public GameObject PARACad1, PARACad2, MODECad1, MODECad2;
	public GameObject popUpVideo, flecheDMenu, arrierePlan, coche;
	public Text ModeMSTRv1, ModeMSTRv2, SetMSTRv1, SetMSTRv2;
	public Text PARAv1, PARAv2, MODEv1, MODEv2;

	void Awake () {
		Instance = this;
	}
}
