using UnityEngine;

// affiche les skins de balle
public class SkinAnim : MonoBehaviour {

	public GameObject[] balls;	//les skins affiches
	public static int skin;	//skin choisit
	private static SkinAnim ball;	//la balle en jeu, l'objet "Ball"

	void Awake () {
		if (gameObject.name.Equals ("Ball")) {
			ball = this;
		}
	}

	// les balles reapparaissent apres le popup video
	public void reapparitionBalls () {
		foreach (GameObject b in balls) {
			b.SetActive (true);
		}
	}

	public static void changeSkinBall () {
		for (int i = 0; i < ball.balls.Length; i++) {
			ball.balls [i].SetActive (i == skin);
		}
	}

	// LoadLevel detruit la balle
	public static void ballDescr () {
		ball = null;
	}
}
