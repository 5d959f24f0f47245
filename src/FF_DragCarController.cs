using UnityEngine;

public class FF_DragCarController : MonoBehaviour {

	// The car's name, the key of its saved paint.
	public string OldCarName ;
}
