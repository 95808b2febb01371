/*
 * Runs the home screen. Start records where each button was placed and moves the buttons off
 * screen. moveMe then returns them one by one with punch animations. The first time Start runs,
 * guarded by the static ad flag, it also instantiates the ads, parse and dataToDownload prefabs
 * and logs an entry event. The button handlers log events and then either open external pages or
 * load the Gallery scene.
 */
using UnityEngine;
using System.Collections;

public class HomeUIControl : MonoBehaviour {

    public GoogleAnalyticsV3 googleAnalytics;
	bool buttonTapped;
    public GameObject ads;
    public GameObject parse;

    public GameObject dataToDownload;

    public GameObject[] buttons;
    public UnityEngine.UI.Text [] hometext;
    private static bool ad=true;


    /// <summary>
    /// Start fills this with one position per button, in the same order, so moveMe can index both
    /// lists with i.
    /// </summary>
    public  System.Collections.Generic.List<UnityEngine.Vector3> startPos=
        new System.Collections.Generic.List<UnityEngine.Vector3>();

    IEnumerator moveMe(){

		yield return new WaitForSeconds(0.2f);

		// Buttons return one at a time. The first two get a scale punch and then a rotation punch,
		// with 1 s of waits in all; the rest get a larger rotation punch and a 0.2 s wait.
		for(int i=0;i<buttons.Length;i++){
			buttons[i].transform.position=startPos[i];

            
            if (i< 2)
            {
               
                iTween.PunchScale(buttons[i], new Hashtable() { { "amount", new Vector3(1.5f, 1.5f, 1.5f) }, { "time", 0.5f } });

                yield return new WaitForSeconds(0.5f);

                iTween.PunchRotation(buttons[i], new Hashtable() { { "amount", new Vector3(0, 0, 80) }, { "time", 1.0f } });

                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                iTween.PunchRotation(buttons[i], new Hashtable() { { "amount", new Vector3(0, 0, 200) }, { "time", 1.0f } });

                yield return new WaitForSeconds(0.2f);
            }

		}
	}

	void Start () {
	
		Vector2 screenBounds;
		// Converts the screen's top-right corner to world space. The first button starts at twice
		// that x, off to the right, and the others at minus twice that x, off to the left.
		screenBounds = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width,Screen.height));
		
		
		for(int i=0;i<buttons.Length;i++){

			startPos.Add(buttons[i].transform.position);
			if(i==0)
				buttons[i].transform.position=new Vector3(2*screenBounds.x,screenBounds.y);
			else
				buttons[i].transform.position=new Vector3(-2*screenBounds.x,screenBounds.y);

			
		}
		StartCoroutine(moveMe());
		
        // ad is static, so these prefabs are instantiated only once per run, even when the home
        // scene is loaded again.
        if (ad)
        {
            ad = false;
            Instantiate(ads);


            Instantiate(parse);
            Instantiate(dataToDownload);

            googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory(Application.productName).SetEventAction("Entry"));
        }
       

        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName(Application.bundleIdentifier).SetCustomDimension(1, "Home"));

        

	}
	
	// Update is called once per frame
	void Update () {

        // Escape here only requests an interstitial; it does not leave the scene.
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            GlobalValues.showNow = true;
        }

		if(Input.GetKeyUp(KeyCode.Mouse0)){

			if(buttonTapped){
				buttonTapped = false;
                
            }
            

		}

	}

	public void rate_us(){
        buttonTapped = true;
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("ButtonClick").SetEventAction("rataeus"));

        Application.OpenURL("market://details?id="+Application.bundleIdentifier);
	}

	public void like_us(){
        buttonTapped = true;

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("ButtonClick").SetEventAction("likeus"));

        Application.OpenURL("fb://page/000000000000000");
	}

	public void next_level(){
        buttonTapped = true;
        // Range(0,2) yields 0 or 1, so about half of the trips to the gallery also request an
        // interstitial.
        if(UnityEngine.Random.Range(0,2)==0)
        {
            GlobalValues.showNow = true;
        }
        
        Application.LoadLevel ("Gallery");
	}

	public void more_books(){
        buttonTapped = true;

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("ButtonClick").SetEventAction("moreapps"));

        Application.OpenURL("market://search?q=pub:PelriMex");
	}
}
