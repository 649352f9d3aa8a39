/*
 * Holds only the static counter i, shared by all code.
 */
using UnityEngine;

public class UIText : MonoBehaviour {

	public static int i;
}
