using UnityEngine;
using UnityEngine.UI;
public class selectLanguage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Dropdown index 0 is the default language "", 1 is "a", 2 is "b"; any other value shows
		// index 0.
		int a=0;
		if (GlobalValues.language == "") {
			a=0;
		} else  if (GlobalValues.language == "a") {
			a=1;
		} else if (GlobalValues.language == "b") {
			a=2;
		}
		gameObject.GetComponent<Dropdown> ().value = a;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Reloads the current scene only when the choice really changes, so every script rereads the
	/// text for the new language.
	/// </summary>
	public void valuechanged ()
	{
		int number = (int)GetComponent<Dropdown> ().value;
		if (number == 0) {
			if (GlobalValues.language != "") {
				GlobalValues.language = "";
				Application.LoadLevel (Application.loadedLevel);
			}
		} else if (number == 1) {
			if (GlobalValues.language != "a") {
				GlobalValues.language = "a";
				Application.LoadLevel (Application.loadedLevel);
			}
		} else if (number == 2) {
			if (GlobalValues.language != "b") {
				GlobalValues.language = "b";
				Application.LoadLevel (Application.loadedLevel);
			}
		}
	}
}
