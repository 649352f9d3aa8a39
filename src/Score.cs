using UnityEngine;

public class Score : MonoBehaviour {

	public static int nbrPanier;	//paniers marques pendant la partie
	/// <summary>
	/// Static, so it starts true and is not reset by loading a scene.
	/// </summary>
	public static bool isIncrementable = true;	//le score peut augmenter
}
