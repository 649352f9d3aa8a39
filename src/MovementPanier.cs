using UnityEngine;

public class MovementPanier : MonoBehaviour {

	/// <summary>
	/// Static, so one value is shared by every instance and kept across scene loads.
	/// </summary>
	public static float vitessePanier;	//vitesse du panier
}
