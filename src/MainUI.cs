/*
 * Controls the topic screen. right and left step curr_topic with wraparound, count each step in
 * no_of_inputs and reload the scene. A static timer sets showNow once 20 s have passed since it
 * last fired, checked only while this screen runs. Escape and home return to the Gallery and
 * request an interstitial half the time. share writes the app icon to a PNG and passes it to an
 * Android send intent together with a store link.
 */
using UnityEngine;
using System.IO;

public class MainUI : MonoBehaviour {

    public GoogleAnalyticsV3 googleAnalytics;



    /// <summary>
    /// Static, so timeEnter is set only on the first visit; later visits keep measuring from the
    /// last trigger, including time spent in other scenes.
    /// </summary>
    private static int firstTime=0;

    void Start(){

        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName(Application.bundleIdentifier).SetCustomDimension(1,"Main"));
        if(firstTime==0)
        {
            firstTime++;

            timeEnter = Time.time;
        }

        
    }

    static float timeEnter = 0;
	// Update is called once per frame
	void Update () {
        
		if(Input.GetKey(KeyCode.Escape)){
			// The code after LoadLevel still runs in this frame, so the random showNow below still
			// takes effect.
			Application.LoadLevel ("Gallery");
            if(Random.Range(0,2)==0)
            {
                GlobalValues.showNow = true;
            }
		}


        float timer = Time.time;
        // Example: with timeEnter at 10 s, the first frame after 30 s sets showNow and restarts
        // the interval from that frame's time.
        if((timer-timeEnter)>20)
        {
            print("yes " +( timer - timeEnter));
            timeEnter = Time.time;
            GlobalValues.showNow = true;
        }


    }


	public void like_us(){
		Application.OpenURL("fb://page/000000000000000");
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("ButtonClick").SetEventAction("likeus"));
    }

	public void rate_us(){
		Application.OpenURL("market://details?id="+Application.bundleIdentifier);
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("ButtonClick").SetEventAction("rateus"));
    }

	public void right(){
		GlobalValues.curr_topic ++;
			print(GlobalValues.curr_topic);
            // Each step counts toward AdBanner's limit, so the sixth step since the last reset
            // triggers an interstitial.
            GlobalValues.no_of_inputs++;
            // Going past topics.Count wraps to 1; for example, topic 12 of 12 goes to 1.
            if(GlobalValues.curr_topic>GlobalValues.topics.Count){
				GlobalValues.curr_topic = 1;
			}

			// Reloading the current scene rebuilds it for the new curr_topic.
			Application.LoadLevel (Application.loadedLevel);
	}

	public void left(){
		GlobalValues.curr_topic --;
        GlobalValues.no_of_inputs++;
        if (GlobalValues.curr_topic < 1){
			// Going below 1 wraps to the last topic.
			GlobalValues.curr_topic = GlobalValues.topics.Count;
		}
		Application.LoadLevel (Application.loadedLevel);
	}

	public void home(){
		if(Random.Range(0,2)==1)
        {
            GlobalValues.showNow = true;
        }
        Application.LoadLevel ("Gallery");

	}

	public void share(){

        GlobalValues.showNow = true;
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("ButtonClick").SetEventAction("shareus"));

        Sprite sprite = Resources.Load ("Icon", typeof(Sprite)) as Sprite;

		ShareImage (sprite.texture, "Informative App "+Application.productName + "\n"+"https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);
	}

	void ShareImage(Texture2D texture, string mensaje) {
		// Any exception from writing the file or from the Java calls is caught and ignored, so the
		// share simply does not appear.
		try {
			byte[] fileData;
			fileData = texture.EncodeToPNG();
			// Each share writes a new PNG under persistentDataPath, named by the current time to
			// the second.
			string filePath = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
			File.WriteAllBytes(filePath,fileData);
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			// Builds an ACTION_SEND intent through the Java bridge, with the file as EXTRA_STREAM,
			// the message as EXTRA_TEXT and a subject, then starts it from Unity's current
			// activity.
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + filePath);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), mensaje);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
			// setType replaces the earlier value, so the intent is sent as "image/png", the file's type.
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		} catch{		
		}
	}
}
