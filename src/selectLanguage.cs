/*
 * Keeps a three-option dropdown in step with GlobalValues.language, mapping "", "a" and "b" to
 * options 0, 1 and 2. It reloads the current scene when the user picks a different language.
 */
using UnityEngine;
using UnityEngine.UI;
public class selectLanguage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int index=0;
		if (GlobalValues.language == "") {
			index=0;
		} else  if (GlobalValues.language == "a") {
			index=1;
		} else if (GlobalValues.language == "b") {
			index=2;
		}
		gameObject.GetComponent<Dropdown> ().value = index;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void valuechanged ()
	{
		int number = GetComponent<Dropdown> ().value;
		if (number == 0) {
			// Reloading only on a real change means that setting the dropdown to the stored
			// language, as Start does, causes no reload.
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
