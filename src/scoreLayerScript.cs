/*
 * Puts this object's mesh renderer on the UI sorting layer at order 1.
 */
using UnityEngine;

public class scoreLayerScript : MonoBehaviour {
	MeshRenderer textMesh;
	// Use this for initialization
	void Start () {
		textMesh = GetComponent<MeshRenderer>();
		textMesh.sortingLayerName = "UI";
		textMesh.sortingOrder = 1;
	}
}
