/*
 * Shows interstitial and banner ads from one object that persists across scenes. Other scripts
 * raise GlobalValues.showNow or no_of_inputs, and Update turns either into needInter and shows the
 * interstitial. A countdown from Start requests and then shows the banner once, unless RemoveAds
 * is nonzero.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdBanner : MonoBehaviour {

	public GoogleMobileAdsDemoScript myadds;
    private int count=0;

    public static bool needInter=true;

    public static bool HideBannderDone;

    public static bool BannerAdded = false;

    public static bool IsBannerVissible=false;
	private int ncount;

    GoogleAnalyticsV3 googleAnalytics;

    bool needBanner = true;
    private float myTimer = 5.0f;
    private float interTimer = 5.0f;


    void Start () {

        googleAnalytics = GameObject.FindWithTag("anal").GetComponent<GoogleAnalyticsV3>();
        // The object survives scene loads, so Start runs once and the countdown and flags carry
        // over.
        DontDestroyOnLoad(transform.gameObject);
        myadds.RequestInterstitial();
        myTimer = 5.0f;
        interTimer = 5.0f;
        

    }

    void OnDestroy()
    {
        if (ncount != 0)
        {

        }
    }
	
	// Update is called once per frame
	void Update () {
		// A showNow request, or a sixth counted input, sets needInter; both sources are cleared so
		// each one triggers only once.
		if(GlobalValues.no_of_inputs>5||GlobalValues.showNow)
        {
            needInter = true;
            GlobalValues.no_of_inputs = 0;
            GlobalValues.showNow = false;
        }

        // While needInter stays true, the interstitial is shown every frame; once it turns false,
        // count lets the next request and its log happen a single time.
        if(needInter)
        {
            myadds.ShowInterstitial();
            
            count = 0;
        }
        else if(count==0)
        {
            count++;
            myadds.RequestInterstitial();
            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("AdLoaded").SetEventAction("InterShown"));

        }

       
        myTimer-=Time.deltaTime;

        if(GlobalValues.RemoveAds==0)
        {
            // myTimer starts at 5, so the banner is requested about 0.3 s after Start and shown
            // between 1.0 and 1.2 s after Start; the static BannerAdded flag keeps both from
            // repeating.
            if(needBanner && myTimer<4.7f)
            {
                if(!BannerAdded)
                {
                    myadds.RequestBanner();
                }
                needBanner = false;
            }

            if(myTimer>3.8f && myTimer< 4.0f)
            {
                if(!BannerAdded)
                {
                    myadds.ShowBanner();
                    
                }

                BannerAdded = true;

            }

            HideBannderDone = false;

            
        }

	}
}
