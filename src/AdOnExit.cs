/*
 * Holds a MenuManager reference set in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

public class AdOnExit : MonoBehaviour {

	public MenuManager menuManager;
}
