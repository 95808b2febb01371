// The host: does Unity's part and no more. It builds the three scenes with the objects and the
// wiring that the scripts expect, loads home, and carries out the commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Start()
    {
        // Scenes are numbered in the order they are added: home is level 0, Gallery 1 and MyScene
        // 2, which is what LoadLevel(int) and loadedLevel use.
        Engine.AddScene("home", Home);
        Engine.AddScene("Gallery", Gallery);
        Engine.AddScene("MyScene", MyScene);
        Application.productName = "Topics";
        Application.bundleIdentifier = "com.example.topics";
        // This only records a pending level; home is built at the start of the first of the 60
        // frames that Run(1) runs.
        Application.LoadLevel("home");
        Engine.Run(1);
    }

    /// <summary>tap NAME, back, lang N, size N, wait S or show; each followed by one second of frames.</summary>
    public static void Command(string line)
    {
        // Only the first space splits, so "tap play" gives arg "play" and a bare "show" gives an
        // empty arg.
        string[] words = line.Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "tap":
                // An unknown name finds no button and taps nothing.
                Live<Button>(arg)?.onClick.Invoke();
                break;
            case "back":
                // Escape is held through one frame, then released, so GetKeyUp(Escape) is true in
                // the first frame of the Run(1) below and is cleared at the end of that frame.
                Input.Hold(KeyCode.Escape);
                Engine.Frame();
                Input.Release(KeyCode.Escape);
                break;
            case "lang":
                // The language dropdown and the size slider exist only in MyScene, so lang and
                // size need that scene loaded.
                Dropdown dropdown = Live<Dropdown>("language");
                dropdown.value = int.Parse(arg);
                // The listener is invoked after value is set, so selectLanguage.valuechanged reads
                // the new value.
                dropdown.onValueChanged.Invoke();
                break;
            case "size":
                Slider slider = Live<Slider>("size");
                slider.value = float.Parse(arg);
                slider.onValueChanged.Invoke();
                break;
            case "wait":
                // Runs S seconds of frames before the shared second below, so "wait 2" advances
                // 120 + 60 = 180 frames.
                Engine.Run(float.Parse(arg));
                break;
            case "show":
                Console.WriteLine("scene " + Engine.sceneName);
                // Prefabs are not in the live list, so only objects of the current scene and kept
                // objects are listed, in the order they were made.
                foreach (Text text in Engine.FindAll<Text>())
                    Console.WriteLine($"Text {text.name}: {text.text.Trim()} ({text.fontSize})");
                // A null or destroyed sprite prints none; fillAmount shows at most one decimal, so
                // 1 prints as 1 and 0.5 as 0.5.
                foreach (Image image in Engine.FindAll<Image>())
                    Console.WriteLine($"Image {image.name}: {(image.sprite ? image.sprite.name : "none")} {image.fillAmount:0.#}");
                break;
            default:
                Console.WriteLine("commands: tap NAME, back, lang N, size N, wait S, show");
                // Returning here skips the Run(1) below, so an unrecognised line advances no
                // frames.
                return;
        }
        Engine.Run(1);
    }

    /// <summary>The live component of type T on the object named name.</summary>
    public static T Live<T>(string name) where T : Component => Engine.FindAll<T>().FirstOrDefault(c => c.name == name);

    /// <summary>
    /// T goes first among the types, so GetComponent&lt;T&gt; finds it, and a Transform type such
    /// as RectTransform becomes the object's transform. The object is live in the current scene at
    /// once.
    /// </summary>
    static T Make<T>(string name, params Type[] more) where T : Component => new GameObject(name, more.Prepend(typeof(T)).ToArray()).GetComponent<T>();

    static GameObject Button(string name, UnityEngine.Events.UnityAction call, float y = 0)
    {
        Button button = Make<Button>(name, typeof(Image));
        button.onClick.AddListener(call);
        button.transform.position = new Vector3(0, y);
        return button.gameObject;
    }

    static GoogleAnalyticsV3 Analytics()
    {
        GoogleAnalyticsV3 analytics = Make<GoogleAnalyticsV3>("analytics");
        // The tag lets GameObject.FindWithTag("anal") find this object. Each scene builds its own,
        // since leaving a scene destroys the objects that are not kept.
        analytics.gameObject.tag = "anal";
        return analytics;
    }

    static void Home()
    {
        Make<Camera>("Main Camera");
        HomeUIControl ui = Make<HomeUIControl>("ui");
        ui.googleAnalytics = Analytics();
        AdBanner ads = Make<AdBanner>("ads", typeof(GoogleMobileAdsDemoScript));
        // This is wired before the object becomes a prefab, so Instantiate points the copy's
        // myadds at the copy's own GoogleMobileAdsDemoScript.
        ads.myadds = ads.GetComponent<GoogleMobileAdsDemoScript>();
        // These are prefabs and out of the live scene, so their scripts get no Start or Update
        // until Instantiate copies them.
        ui.ads = Engine.Prefab(ads.gameObject);
        ui.parse = Engine.Prefab(new GameObject("parse", typeof(StartDownloadingAds)));
        ui.dataToDownload = Engine.Prefab(new GameObject("data", typeof(StartDownloadingData)));
        ui.buttons = new[] { Button("play", ui.next_level, 1), Button("rate", ui.rate_us, 0), Button("like", ui.like_us, -1), Button("more", ui.more_books, -2) };
        ui.hometext = new[] { Make<Text>("hometext") };
        Make<Text>("title", typeof(play_text_auto));
    }

    static void Gallery()
    {
        GalleryScript gallery = Make<GalleryScript>("gallery");
        gallery.googleAnalytics = Analytics();
        RectTransform grid = Make<RectTransform>("grid", typeof(GridLayoutGroup));
        grid.rect = new Rect(0, 0, 480, 800);
        grid.GetComponent<GridLayoutGroup>().cellSize = new Vector2(100, 160);
        gallery.parent = grid.gameObject;
        GameObject tile = new GameObject("tile", typeof(Image), typeof(Button));
        // Both children are parented before Prefab(tile) runs, because Prefab removes only the
        // tile's current tree from the live scene.
        Make<Text>("mytext").transform.SetParent(tile.transform);
        Make<Image>("myimage").transform.SetParent(tile.transform);
        gallery.child = Engine.Prefab(tile);
        gallery.customAd = Engine.Prefab(SelfBanner("ad"));
        gallery.selectTopic = Make<Text>("selectTopic");
        Button("left", gallery.left_);
        Button("right", gallery.right_);
    }

    static void MyScene()
    {
        MainUI main = Make<MainUI>("main");
        main.googleAnalytics = Analytics();
        Make<Text>("title", typeof(topic));
        textread text = Make<textread>("text", typeof(Text));
        Make<selectImage>("picture", typeof(Image)).GetComponent<Image>().fillAmount = 0;
        Dropdown language = Make<Dropdown>("language", typeof(selectLanguage));
        language.onValueChanged.AddListener(language.GetComponent<selectLanguage>().valuechanged);
        Slider size = Make<Slider>("size", typeof(SliderValue));
        size.onValueChanged.AddListener(() => text.textSize(size));
        Make<selectColor>("background", typeof(Image));
        Make<Text>("name", typeof(play_text_auto));
        // Unlike Gallery's ad, this banner stays live in the scene instead of being kept as a
        // prefab.
        SelfBanner("banner");
        Button("next", main.right);
        Button("prev", main.left);
        Button("home", main.home);
        Button("share", main.share);
        Button("rate", main.rate_us);
        Button("like", main.like_us);
    }

    static GameObject SelfBanner(string name)
    {
        ParseSelfBanner banner = Make<ParseSelfBanner>(name, typeof(Image), typeof(Button));
        banner.GetComponent<Button>().onClick.AddListener(banner.BannerButton);
        return banner.gameObject;
    }
}
