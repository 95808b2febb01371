using UnityEngine;

/// <summary>
/// Downloads the self-promotion banners from Parse once a process, shows the first one's image on
/// the shared ParseSelfBanner and points its button at that banner's URL. Survives scene loads.
/// </summary>
public class StartDownloadingAds : MonoBehaviour
{
	ParseScript parseScript = new ParseScript ();
	string url;

	void Start ()
	{
		DontDestroyOnLoad (this);
		parseScript.DownloadParse (this, "SelfAds", new string[] { "URL", "Image" }, new string[] { "string", "ParseFile" }, "Banner", "Android");
	}

	void Update ()
	{
		DataTable table = parseScript.GetDataTable ();
		lock (table) {
			if (url == null && table.Rows.Count > 0) {
				url = (string)table.Rows [0] ["URL"];
				parseScript.DownloadSprite (this, (string)table.Rows [0] ["Image"], 0);
			}
		}
		Sprite sprite = parseScript.getSprite ();
		if (sprite != null && ParseSelfBanner.staticBanner != null) {
			ParseSelfBanner.staticBanner.sprite = sprite;
			GlobalValues.defaultURL = url;
		}
	}
}
