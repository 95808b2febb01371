/*
 * Tests ParseScript directly: DownloadParse fills a table with rows filtered by ad type and device
 * type, and DownloadSprite loads images into a cache keyed by index. Both run on a probe component
 * and start with one Engine.Frame; rows then come from the query's thread, so the table is polled
 * under its lock.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The rules that the self-promotion banner rests on.</summary>
public class ParseScriptTests
{
    /// <summary>Runs the coroutines; made once the program has started, in its current scene.</summary>
    static MonoBehaviour Probe()
    {
        // Running no commands only forces App's static constructor, so the program has started
        // before the probe is made.
        App.Run();
        return new GameObject("probe", typeof(MonoBehaviour)).GetComponent<MonoBehaviour>();
    }

    /// <summary>The URLs of the rows, once as many as expected have come from the query's thread.</summary>
    static DataTable Download(string adType, string deviceType, int rows)
    {
        var parseScript = new ParseScript();
        parseScript.DownloadParse(Probe(), "SelfAds", new[] { "URL", "Image" }, new[] { "string", "ParseFile" }, adType, deviceType);
        App.Capture(Engine.Frame);
        DataTable table = parseScript.GetDataTable();
        // Waits up to 5 s; on timeout the table comes back short and the count checks fail.
        SpinWait.SpinUntil(() => { lock (table) return table.Rows.Count >= rows; }, 5000);
        // The extra pause gives rows beyond the expected count time to arrive, so the exact counts
        // below catch them.
        Thread.Sleep(100);
        return table;
    }

    static string FileUrl(params string[] path) => new Uri(Path.Combine(path.Prepend(AppContext.BaseDirectory).ToArray())).AbsoluteUri;

    static string[] Urls(DataTable table) => table.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["URL"]).ToArray();

    [Fact]
    public void DownloadParse_FiltersOnAdTypeAndDeviceType_NullOrEmptyMeansAny()
    {
        Assert.Equal(new[] { "market://details?id=com.example.wordgame" }, Urls(Download("Banner", "Android", 1)));
        // Both "null" and the empty string mean any: Banner on Android gives 1 row, either filter
        // alone gives 2, and neither gives 3.
        Assert.Equal(2, Download("null", "Android", 2).Rows.Count);
        Assert.Equal(2, Download("Banner", "", 2).Rows.Count);
        Assert.Equal(3, Download("", "null", 3).Rows.Count);
    }

    [Fact]
    public void DownloadParse_StoresAFileColumnsUrl_OrNullWithoutAFile()
    {
        // Image holds the file's URL, or the string null for a row without a file.
        Assert.EndsWith("/ParseData/banner.png", (string)Download("Banner", "Android", 1).Rows[0]["Image"]);
        Assert.Equal("null", Download("Banner", "iOS", 1).Rows[0]["Image"]);
    }

    [Fact]
    public void DownloadSprite_ASecondRequestForAnIndexComesFromTheCache_ASkippedFailedOrOvertakenDownloadCachesNothing()
    {
        var parseScript = new ParseScript();
        MonoBehaviour probe = Probe();
        string url = FileUrl("ParseData", "banner.png");
        // The first request downloads and names the sprite Banner plus its index, so 7 gives
        // Banner7.
        Assert.Contains("Downloading image", App.Capture(() => parseScript.DownloadSprite(probe, url, 7)));
        App.Capture(Engine.Frame);
        Sprite sprite = parseScript.getSprite();
        Assert.Equal(("Banner7", 8), (sprite.name, sprite.texture.width));
        Assert.DoesNotContain("Downloading image", App.Capture(() => parseScript.DownloadSprite(probe, url, 7)));
        Assert.Same(sprite, parseScript.getSprite());
        string icon = FileUrl("Resources", "icon.png");
        // Three requests before one frame: the icon is overtaken, the null URL skipped, the absent
        // file fails; none leaves a sprite.
        parseScript.DownloadSprite(probe, icon, 1);
        parseScript.DownloadSprite(probe, "null", 2);
        parseScript.DownloadSprite(probe, FileUrl("ParseData", "absent.png"), 3);
        App.Capture(Engine.Frame);
        Assert.Null(parseScript.getSprite());
        parseScript.DownloadSprite(probe, url, 4);
        App.Capture(Engine.Frame);
        Assert.Equal(("Banner4", 8), (parseScript.getSprite().name, parseScript.getSprite().texture.width));
        // Repeating index 4 is answered from the cache at once, with no frame run.
        parseScript.DownloadSprite(probe, url, 4);
        Assert.Equal(8, parseScript.getSprite()?.texture.width);
        parseScript.DownloadSprite(probe, icon, 1);
        App.Capture(Engine.Frame);
        Assert.Equal(("Banner1", 4), (parseScript.getSprite().name, parseScript.getSprite().texture.width));
    }
}
