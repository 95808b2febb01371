/*
 * Shares one banner image across scene loads. The first instance stores its own Image in
 * staticBanner, and later instances copy that image's sprite, when it has one, into their own. A
 * click opens GlobalValues.defaultURL.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParseSelfBanner : MonoBehaviour {

    public Button bannerButton;
    public Image bannerImage;
    public static bool updated;
    public static Image staticBanner=null;
    // Use this for initialization
    void Start () {

        bannerButton = GetComponent<Button>();
        bannerImage = GetComponent<Image>();

        if (updated)
        {
            if(staticBanner.sprite!=null)
            {
                bannerImage.sprite = staticBanner.sprite;
            }
        }
        else
        {
            staticBanner = bannerImage;
            updated = true;
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void BannerButton()
    {
        Application.OpenURL(GlobalValues.defaultURL);
    }
}
