// Stand-in for NGUI's UILabel: holds the text that the scripts put on it.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
