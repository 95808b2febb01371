/*
 * Static state shared by the scenes: the current topic, topic titles and image names, text size,
 * ad switch and identifiers. It also holds the showNow and no_of_inputs signals that AdBanner
 * polls.
 */
using UnityEngine;
using System.Collections;

public class GlobalValues : MonoBehaviour {

	/// <summary>
	/// One-based index into topics; MainUI wraps it to stay between 1 and topics.Count.
	/// </summary>
	public static int curr_topic=1;
    public static string language = string.Empty;
    public static float textSize = 30;
	public static System.Collections.ArrayList topics = new System.Collections.ArrayList();


    public static System.Collections.ArrayList imageNames = new System.Collections.ArrayList();
    public static int no_of_inputs=0;
    public static int RemoveAds=0;
    public static bool showNow = false;

    public static int TextFilesLength = 320;

    public static string defaultURL = "com.fun.addictive.hot";
    public static string bannerID = "ADMOB_BANNER_UNIT_ID";
    public static string InterID= "ADMOB_INTERSTITIAL_UNIT_ID";

    public static string topicFilePrefix = "1";
    public static string topicFileSuffix = string.Empty;

}
