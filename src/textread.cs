/*
 * Shows the current topic's text in a Text component. The text is loaded from Resources under
 * prefix + topic number + language code + suffix, so topic 3 in language "a" uses "3a" between
 * prefix and suffix.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class textread : MonoBehaviour {
	// Use this for initialization
	void Start () {

		StartCoroutine(Load(GlobalValues.topicFilePrefix+GlobalValues.curr_topic+GlobalValues.language+GlobalValues.topicFileSuffix));
	}

	// Update is called once per frame
	void Update () {

	}
	IEnumerator Load(string filePath){
		yield return new WaitForSeconds(0.01f);
		TextAsset tt = (TextAsset)Resources.Load (filePath, typeof(TextAsset));
		if(tt==null){
			
		GetComponent<Text> ().text="\nPlease Select Another Language.";
		}
		else{
		string text = tt.text;
		int index1 = text.IndexOf("[");
		int index2 = text.IndexOf("]");
		// The first bracketed image marker, brackets included, is replaced with a space before the
		// text is shown.
		if (index2 > index1 && index2 != -1 && index1 != -1)  {
			string newStr = text.Substring(index1, index2 + 1 - index1);
			text=text.Replace(newStr," ");
			
		}
		GetComponent<Text> ().text="\n"+text;
		GetComponent<Text> ().fontSize = (int)GlobalValues.textSize;}
	}
	public void textSize (Slider s)
	{
		// Storing the size globally makes later Load calls apply it. The cast truncates, so 24.7
		// becomes 24.
		GlobalValues.textSize = s.value;
		GetComponent<Text> ().fontSize = (int)s.value;
	}
	
}
