/*
 * Builds two global lists, one entry per topic, from topic text files numbered 1 to
 * TextFilesLength in Resources: image names go into GlobalValues.imageNames and titles into
 * GlobalValues.topics. The object survives scene loads, and both coroutines run side by side,
 * pausing 0.01 seconds between files. If a file is missing, or has no usable image marker, the
 * previous entry is copied so later topics keep their index.
 */
using UnityEngine;
using System.Collections;

public class StartDownloadingData : MonoBehaviour
{
	void Start ()
	{
		DontDestroyOnLoad (this);
		StartCoroutine (MakeImageList ());
		StartCoroutine (MakeTitleList ());
	}
	void Update ()
	{

	}
	public void Load (string filePath)
	{
		TextAsset tt = (TextAsset)Resources.Load (filePath, typeof(TextAsset));
		if (tt != null) {
			string text = tt.text;
			string getimage = string.Empty;
			int firstIndex = text.IndexOf ("[");
			
			int index2 = text.IndexOf ("]");
			
			
			// Only the first '[' and the first ']' count. For example, "[ cat.png ] Title" gives "
			// cat.png ", which passes the test below once spaces are stripped and the text is
			// upper-cased.
			if (index2 > firstIndex && index2 != -1 && firstIndex != -1) {
				getimage = text.Substring (firstIndex + 1, index2 - firstIndex - 1);
				if (getimage.Replace (" ", string.Empty).ToUpper ().Contains (".PNG")) {
					print ("yes Found It");
					// Only the ".PNG" and ".png" spellings are removed, and spaces from inside the
					// brackets stay in the stored name.
					getimage = getimage.Replace (".PNG", string.Empty);
					getimage = getimage.Replace (".png", string.Empty);
					GlobalValues.imageNames.Add (getimage);
				} else {
					// Copying the last name lets selectImage index by curr_topic - 1. On an empty
					// list, nothing is added.
					if (GlobalValues.imageNames.Count > 0) {
						print ("yes Found It");
						string getImg = (string)GlobalValues.imageNames [GlobalValues.imageNames.Count - 1];
						GlobalValues.imageNames.Add (getImg);
					}
				}
			} else {
				if (GlobalValues.imageNames.Count > 0) {
					print ("yes Found It");
					string getImg = (string)GlobalValues.imageNames [GlobalValues.imageNames.Count - 1];
					GlobalValues.imageNames.Add (getImg);
				}
			}
		} else if (GlobalValues.imageNames.Count > 0) {
			// A missing file repeats the previous image too, as the title list repeats its title.
			string getImg = (string)GlobalValues.imageNames [GlobalValues.imageNames.Count - 1];
			GlobalValues.imageNames.Add (getImg);
		}
	}
	IEnumerator MakeImageList ()
	{
		yield return new WaitForSeconds (0.1f);
		for (int i = 0; i < GlobalValues.TextFilesLength; i++) {
			// The file name has no language part, so i = 0 reads topic 1's base file.
			Load (GlobalValues.topicFilePrefix + (i + 1) + GlobalValues.topicFileSuffix);
			yield return new WaitForSeconds (0.01f);

		}
	}
	IEnumerator MakeTitleList ()
	{
		yield return new WaitForSeconds (0.3f);
		
		
		for (int i=0; i<GlobalValues.TextFilesLength; i++) {
			
			
			TextAsset odczytaj = Resources.Load (GlobalValues.topicFilePrefix + (i + 1) + GlobalValues.topicFileSuffix) as TextAsset;
			
			
			// check if it exists
			if (odczytaj != null) {
				string[] linesFromfile = odczytaj.text.Split ("\n" [0]); // convert to array of lines
				for (var lineOfData=0; lineOfData < linesFromfile.Length; lineOfData++) {

					// The title is the first line with more than one non-space character, and
					// pushing the counter past the end stops the search. A file with no such line
					// adds no title.
					if (linesFromfile [lineOfData].Replace (" ", string.Empty).Length > 1) {
						GlobalValues.topics.Add (linesFromfile [lineOfData]);
						print ("Topics Length");
						lineOfData = linesFromfile.Length * 2 + 1; //just to jump out of this loop
					}
				}
				yield return new WaitForSeconds (0.01f);
			} else {
				if (GlobalValues.topics.Count > 0) {
					print ("Topics Length");
					GlobalValues.topics.Add (GlobalValues.topics [GlobalValues.topics.Count - 1]);
				}
			}
			
		}
	}
}
