using UnityEngine;

public class particleLayerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Draws the particles on the UI sorting layer, so that layer must exist.
		particleSystem.renderer.sortingLayerName = "UI";
		particleSystem.renderer.sortingOrder = 1;
	}
}
