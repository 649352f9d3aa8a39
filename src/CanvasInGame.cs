using UnityEngine;
using UnityEngine.UI;

// objets de la scene Ingame que les boutons utilisent
public class CanvasInGame : MonoBehaviour {

	public static CanvasInGame Instance;

	public GameObject PAUSE, BackGround, Spheres, CheckMusic, CheckSon;
	public GameObject GJCad1, GJCad2, popUpVideo, flecheDIngame, arrierePlan;
	public Text GJScoreText, GJSTRv1, GJSTRv2, GJv1, GJv2;
	public bool isGoodJob;	//la fenetre good job est affichee

	void Awake () {
		Instance = this;
	}
}
