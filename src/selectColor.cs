using UnityEngine;
using UnityEngine.UI;

public class selectColor : MonoBehaviour {
	
	void Start () {
		// Tints this Image with the colour chosen by GalleryScript.
		GetComponent<Image>().color=GalleryScript.getColorVector();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
