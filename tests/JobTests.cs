/*
 * Checks each job end to end: a test moves to the scene it needs with App.Open, sends host
 * commands with App.Run, then compares printed lines, live components found by name and
 * GlobalValues with what the job demands. All tests share one running program, so each starts
 * wherever the last one left off, and output from the start is read from App.startup.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of JOBS.md, through the program's scenes and the host's commands.</summary>
public class JobTests
{
    static Text Text(string name) => Host.Live<Text>(name);

    /// <summary>
    /// The tile's picture is the second Image found on its button and the button's children; the
    /// first one found is skipped.
    /// </summary>
    static Image Picture(string tile) => Host.Live<Button>(tile).gameObject.GetComponentsInChildren<Image>()[1];

    /// <summary>
    /// Returns everything after the third space of each line that starts with "Ads " and the kind:
    /// Split with a count of 4 keeps the rest whole, so "Ads banner x CreateBannerView Bottom"
    /// gives "CreateBannerView Bottom".
    /// </summary>
    static string[] AdCalls(string output, string kind) =>
        output.Split('\n').Where(l => l.StartsWith("Ads " + kind)).Select(l => l.Split(' ', 4)[3].Trim()).ToArray();

    /// <summary>
    /// Expected whenever an interstitial is shown: showing it, then creating and loading the next
    /// one.
    /// </summary>
    static readonly string[] ShownThenRequested = { "ShowInterstitial", "CreateInterstitialAd", "LoadAd" };

    [Fact]
    public void Home_BringsButtonsBack_CreatesAdsParseAndDataOnce_LogsEntryAndHome()
    {
        // Entry is logged once at start; returning home later logs the Home screen but no second
        // Entry.
        Assert.Equal(1, App.Count(App.startup, "Analytics event category=Topics, action=Entry"));
        App.Open("Gallery");
        string output = App.Run("tap left");
        Assert.Contains("Analytics screen screen=com.example.topics, dimension1=Home", output);
        Assert.DoesNotContain("action=Entry", output);
        Assert.Single(Engine.FindAll<AdBanner>());
        Assert.Single(Engine.FindAll<StartDownloadingAds>());
        Assert.Single(Engine.FindAll<StartDownloadingData>());
        Assert.Equal("Topics", Text("title").text);
        // Play is in place at once, while more reaches its place only after wait 1, so it moves
        // there over frames.
        Assert.Equal(new Vector3(0, 1), Host.Live<Button>("play").transform.position);
        Assert.NotEqual(new Vector3(0, -2), Host.Live<Button>("more").transform.position);
        App.Run("wait 1");
        Assert.Equal(new Vector3(0, -2), Host.Live<Button>("more").transform.position);
    }

    [Fact]
    public void Content_TitlesAndImageNamesForEveryFileIndex()
    {
        App.Run("wait 5");
        Assert.Equal(GlobalValues.TextFilesLength, GlobalValues.topics.Count);
        // 12 starts with a one-character line; 14 and on are missing and repeat the title before.
        Assert.Equal(new[] { "Rivers", "Mountains", "Deserts", "Deserts" }, GlobalValues.topics.GetRange(0, 4).Cast<string>());
        // 12 has no brackets and 13 no .png in them, and 14 and on are missing: all repeat 11's picture.
        Assert.Equal(Enumerable.Repeat("river", GlobalValues.TextFilesLength), GlobalValues.imageNames.Cast<string>());
    }

    [Fact]
    public void Gallery_TilesOpenTheirTopics_ArrowsAndBackNavigate()
    {
        App.Open("home");
        App.Run("tap play");
        Assert.InRange(Engine.FindAll<Button>().Count(b => int.TryParse(b.name, out _)), 9, 11);
        Assert.Equal("Rivers", Host.Live<Button>("0").gameObject.GetComponentsInChildren<Text>()[0].text);
        Assert.Equal("river", Picture("0").sprite.name);
        Assert.Equal("river", Picture("3").sprite.name);
        Color tint = Host.Live<Image>("0").color;
        // Each tint channel is scaled to 255, rounded and written as two lowercase hex digits:
        // r=1, g=0.5, b=0 gives #ff8000, since 127.5 rounds to even 128; that string must appear
        // in colorPick.
        Assert.Contains($"#{(int)Math.Round(tint.r * 255):x2}{(int)Math.Round(tint.g * 255):x2}{(int)Math.Round(tint.b * 255):x2}", GalleryScript.colorPick);
        Assert.NotNull(Host.Live<ParseSelfBanner>("ad"));
        // Tiles are named from 0 and topics numbered from 1, so tile 1 opens topic 2.
        App.Run("tap 1");
        Assert.Equal(("MyScene", 2), (Engine.sceneName, GlobalValues.curr_topic));
        App.Run("back", "tap right");
        Assert.Equal(("MyScene", 1), (Engine.sceneName, GlobalValues.curr_topic));
        App.Run("back", "tap left");
        Assert.Equal("home", Engine.sceneName);
        App.Run("tap play", "back");
        Assert.Equal("home", Engine.sceneName);
    }

    [Fact]
    public void TopicPage_ShowsTextAndPicture_PagesWrapAtBothEnds()
    {
        App.Open("MyScene");
        Assert.Equal("Rivers", Text("title").text);
        // The body repeats the title between newlines, then a one-space line, before the text
        // itself.
        Assert.StartsWith("\nRivers\n \nA river", Text("text").text);
        Assert.Equal((int)GlobalValues.textSize, Text("text").fontSize);
        Image picture = Host.Live<Image>("picture");
        Assert.Equal("river", picture.sprite.name);
        // Part filled when the page opens and full after one more wait 0, so the picture fills
        // over frames.
        Assert.InRange(picture.fillAmount, 0.5f, 0.99f);
        App.Run("wait 0");
        Assert.True(picture.fillAmount >= 1);
        // Prev from topic 1 wraps to the last topic, numbered topics.Count; two nexts from there
        // wrap to 1 and then reach 2.
        App.Run("tap prev");
        Assert.Equal((GlobalValues.topics.Count, "Deserts"), (GlobalValues.curr_topic, Text("title").text));
        App.Run("tap next", "tap next");
        Assert.Equal((2, "Mountains"), (GlobalValues.curr_topic, Text("title").text));
        App.Run("tap home");
        Assert.Equal("Gallery", Engine.sceneName);
        App.Run("tap right", "back");
        Assert.Equal("Gallery", Engine.sceneName);
    }

    [Fact]
    public void Language_ReloadsOnlyOnChange_AbsentFileAsksForAnother()
    {
        App.Open("MyScene");
        // Changing language reloads the text and logs the Main screen; choosing the same language
        // again does neither.
        Assert.Contains("dimension1=Main", App.Run("lang 1"));
        Assert.StartsWith("\nRios", Text("text").text);
        Assert.DoesNotContain("dimension1=Main", App.Run("lang 1"));
        App.Run("lang 2");
        // Language 2 has no file: the page asks for another language and the dropdown stays on 2.
        Assert.Equal("\nPlease Select Another Language.", Text("text").text);
        Assert.Equal(2, Host.Live<Dropdown>("language").value);
        App.Run("lang 0");
        Assert.StartsWith("\nRivers", Text("text").text);
    }

    [Fact]
    public void TextSize_SetBySlider_KeptOnTheNextPage()
    {
        App.Open("MyScene");
        App.Run("size 40");
        Assert.Equal(40, Text("text").fontSize);
        App.Run("tap next");
        Assert.Equal((40, 40f), (Text("text").fontSize, Host.Live<Slider>("size").value));
        App.Run("size 30");
    }

    [Fact]
    public void Share_WritesTheIconAndStartsASendIntentWithIt()
    {
        App.Open("MyScene");
        string output = App.Run("tap share");
        // Captures the path of the PNG that the send intent receives as a file URI.
        Match intent = Regex.Match(output, @"startActivity android\.content\.Intent \{ setAction\(android\.content\.Intent\.ACTION_SEND\); putExtra\(android\.content\.Intent\.EXTRA_STREAM, android\.net\.Uri \{ parse\(file://(.+?\.png)\) \}\)");
        Assert.True(intent.Success, output);
        Assert.Contains("EXTRA_TEXT, Informative App Topics\nhttps://play.google.com/store/apps/details?id=com.example.topics)", output);
        string file = intent.Groups[1].Value;
        // The shared file must sit in persistentDataPath and match the bundled icon byte for byte.
        Assert.Equal(Application.persistentDataPath, Path.GetDirectoryName(file));
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", "icon.png")), File.ReadAllBytes(file));
    }

    [Fact]
    public void Links_OpenTheirUrlsAndLogTheirEvents()
    {
        App.Open("home");
        string output = App.Run("tap rate", "tap like", "tap more");
        Assert.Contains("OpenURL market://details?id=com.example.topics", output);
        Assert.Contains("action=rataeus", output);
        Assert.Contains("OpenURL fb://page/000000000000000", output);
        Assert.Contains("action=likeus", output);
        Assert.Contains("OpenURL market://search?q=pub:PelriMex", output);
        Assert.Contains("action=moreapps", output);
        // The topic page opens the same rate and like URLs, but its rate event is expected as
        // rateus, not rataeus.
        App.Open("MyScene");
        output = App.Run("tap rate", "tap like");
        Assert.Contains("OpenURL market://details?id=com.example.topics", output);
        Assert.Contains("action=rateus", output);
        Assert.Contains("OpenURL fb://page/000000000000000", output);
    }

    [Fact]
    public void Interstitials_AtStart_EveryTwentySeconds_AndOnTheSixthPageTurn()
    {
        // At start an interstitial is created and loaded, then shown, and the next one is
        // requested.
        Assert.Equal(ShownThenRequested.Prepend("LoadAd").Prepend("CreateInterstitialAd"), AdCalls(App.startup, "interstitial"));
        App.Open("MyScene");
        string output = "";
        // Runs up to 22 frames until a line starts with yes and a digit; output keeps only the
        // last run, so the check sees that frame's ad calls alone.
        for (int i = 0; i < 22 && !Regex.IsMatch(output, @"^yes \d", RegexOptions.Multiline); i++)
            output = App.Run("wait 0");
        Assert.Equal(ShownThenRequested, AdCalls(output, "interstitial"));
        // Resets the page-turn count: five turns, next and prev alike, show no ad, and the sixth
        // shows one.
        GlobalValues.no_of_inputs = 0;
        Assert.Empty(AdCalls(App.Run("tap next", "tap prev", "tap next", "tap prev", "tap next"), "interstitial"));
        Assert.Equal(ShownThenRequested, AdCalls(App.Run("tap prev"), "interstitial"));
    }

    [Fact]
    public void Banner_RequestedThenShownOnce()
    {
        // At start the banner is created at the bottom, loaded and shown; returning home later
        // adds no banner calls.
        Assert.Equal(new[] { "CreateBannerView Bottom", "LoadAd", "ShowBannerView" }, AdCalls(App.startup, "banner"));
        App.Open("Gallery");
        Assert.Empty(AdCalls(App.Run("tap left", "wait 1"), "banner"));
    }

    [Fact]
    public void SelfBanner_ShowsTheFirstBannersImage_AndOpensItsUrl()
    {
        App.Open("Gallery");
        // The image arrives from another thread, so Until polls frames until Banner0 shows.
        Assert.True(App.Until(() => Host.Live<Image>("ad")?.sprite?.name == "Banner0"));
        Assert.Contains("OpenURL market://details?id=com.example.wordgame", App.Run("tap ad"));
        App.Run("tap right");
        Assert.Equal("Banner0", Host.Live<Image>("banner").sprite.name);
        Assert.Contains("OpenURL market://details?id=com.example.wordgame", App.Run("tap banner"));
    }
}
