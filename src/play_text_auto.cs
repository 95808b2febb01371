using UnityEngine;
using UnityEngine.UI;

public class play_text_auto : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Shows the application's product name in this Text.
		GetComponent<Text>().text = Application.productName;
	}
}
