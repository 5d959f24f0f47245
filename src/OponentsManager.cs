/*
 * An empty behaviour; the example adds one as the boss menu's levelsmanager.
 */
using UnityEngine;

public class OponentsManager : MonoBehaviour {
}
