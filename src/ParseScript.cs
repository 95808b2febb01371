/*
 * Wraps two asynchronous downloads that callers start and then poll. DownloadParse starts a
 * coroutine that returns a DataTable for a Parse query; the query's continuation adds the rows
 * later, and GetDataTable returns the current table. DownloadSprite either takes an ad sprite from
 * a cache keyed by ad index or starts a web download into adSprite. getSprite, polled until
 * non-null, adds a fresh download to the cache. index, adSprite and adImageAlreadyExist are shared
 * by these calls, so only one sprite request is tracked at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Parse;
using System;
using UnityEngine.UI;


public class ParseScript
{
    private int index;
    private Sprite adSprite;
    /// <summary>
    /// Parallel lists: cacheAdNo[k] is the ad index whose sprite is spritecache[k], and getSprite
    /// adds to both together.
    /// </summary>
    private List<int> cacheAdNo = new List<int>();
    private List<Sprite> spritecache = new List<Sprite> ();

    /// <summary>
    /// This flag is false from a fresh request until getSprite caches the result; while it is
    /// false, a non-null adSprite counts as a new download.
    /// </summary>
    private bool adImageAlreadyExist=true;

    DataTable datatable = new DataTable(); 

    public ParseScript()
    {

    }

    /// <summary>
    /// A cache hit returns at once. Anything else starts a download; only the latest request's
    /// download is kept.
    /// </summary>
    public void DownloadSprite(MonoBehaviour monobehaviour,string url, int adIndex,Text consoleLog=null)
    {
        // Clearing adSprite makes getSprite return null until a cached sprite is set below or the
        // new download finishes.
        index = adIndex;
        adSprite = null;
        adImageAlreadyExist = false;
        // Linear search: with cacheAdNo [3, 7], a request for 7 returns spritecache[1] and starts
        // no download.
        for(int iter=0;iter<cacheAdNo.Count;iter++)
        {
            if(cacheAdNo[iter]==adIndex)
            {
                if (spritecache.Count > iter)
                {
                    adSprite = spritecache[iter];
                    if (consoleLog)
                    {
                        consoleLog.text += "\n" + String.Format("Already exist Cache Index= {0} total Ads= {1} ad index={2} index in chache = {3},", iter, cacheAdNo.Count, adIndex, cacheAdNo[iter]);

                    }
                    else
                    {
                        Debug.Log(String.Format("Already exist Cache Index= {0} total Ads= {1} ad index={2} index in chache = {3},", iter, cacheAdNo.Count, adIndex, cacheAdNo[iter]));
                    }
                    adImageAlreadyExist = true;
                }
                else
                {
                    adImageAlreadyExist = false;
                }
                // Any matching index ends the request here; if spritecache has no entry at that
                // position, the flag stays false and no download starts.
                return;
            }
        }

        if (!adImageAlreadyExist)
        {
            if (consoleLog)
            {
                consoleLog.text += "\n Downloading image";
            }
            else
            {
                Debug.Log("Downloading image");
            }

            // The index is recorded with its sprite in getSprite, so a skipped or failed download
            // records nothing.
            monobehaviour.StartCoroutine(downloadImage(url, adIndex));
        }
    }

    /// <summary>
    /// Poll this until it returns non-null. The first sprite after a fresh download is named
    /// "Banner"+index and cached once with its index, because the flag then turns true.
    /// </summary>
    public Sprite getSprite(Text consoleLog=null)
    {

        if (!adImageAlreadyExist && adSprite!=null)
        {
            Debug.Log("not Already exist");
            adSprite.name = "Banner" + index;
            cacheAdNo.Add(index);
            spritecache.Add(adSprite);
            adImageAlreadyExist = true;
            if (consoleLog)
            {
                consoleLog.text += "\nDownloading completed";
            }
            else
            {
                Debug.Log("Downloading completed");
            }
        }

        return adSprite;
    }

    /// <summary>
    /// ADType and deviceType default to the text "null", which, like an empty string, leaves out
    /// that filter.
    /// </summary>
    public void DownloadParse(MonoBehaviour monobehaviour,string classname, string[] columnsName, string[] columnsType,string ADType = "null",string deviceType = "null")
    {
        monobehaviour.StartCoroutine(StartDownload(classname, columnsName, columnsType,ADType,deviceType));
    }

    public DataTable GetDataTable()
    {
        return datatable;
    }


    private IEnumerator StartDownload(string classname, string[] columnsName, string[] columnsType,string ADType,string deviceType)
    {


        // The table is swapped for an empty one first, so GetDataTable stops returning the
        // previous download's rows as soon as a new download starts.
        datatable = new DataTable();
        DataTable YourDataTable = GetData(classname,  columnsName,  columnsType, ADType,deviceType);

        // GetData returns at once, so yielding its table only waits one frame.
        yield return YourDataTable;

        // GetDataTable now returns the same table that the query continuation fills, so callers
        // see rows appear once the query completes.
        datatable = YourDataTable;
    }

    // This function is not a coroutine. Just a simple function.

    DataTable GetData(string className, string[] columnsName, string[] columnsType,string ADType,string deviceType)
    {
        DataTable dataTable = new DataTable();

        // Columns follow columnsName in order; columnsType is indexed alongside it and needs one
        // type per column.
        for(int iterColumn=0;iterColumn<columnsName.Length;iterColumn++)
        {
            dataTable.Columns.Add(columnsName[iterColumn]);
        }

        ParseQuery<ParseObject> query=null;

        // Adds equality filters only for the arguments given: none, DeviceType, ADType, or both.
        if (ADType.Equals("null") || ADType.Equals(string.Empty))
        {
            if (deviceType.Equals("null") || deviceType.Equals(string.Empty))
            {
                query = ParseObject.GetQuery(className);
            }
            else
            {
                query = ParseObject.GetQuery(className).WhereEqualTo("DeviceType", deviceType);
            }
        }
        else
        {
            if (deviceType.Equals("null") || deviceType.Equals(string.Empty))
            {
                query = ParseObject.GetQuery(className).WhereEqualTo("ADType", ADType);
            }
            else
            {
                query = ParseObject.GetQuery(className).WhereEqualTo("DeviceType", deviceType).WhereEqualTo("ADType", ADType);
            }
        }


    // Rows are appended after the query completes, into the table already returned. If the query
    // fails, its error is logged and no rows are added.
    query.FindAsync().ContinueWith(t =>
        {
            if (t.IsFaulted)
            {
                Debug.LogWarning(t.Exception.GetBaseException().Message);
                return;
            }
            foreach (var parseObject in t.Result)
            {
                 object[] row = new object[columnsName.Length];
                for(int iterColCount=0;iterColCount<columnsName.Length;iterColCount++)
                {
                    // Only the types "string" and "ParseFile" are read, so a column with any other
                    // type stays null in the row. A ParseFile column stores the file's Url, or the
                    // text "null" when Get returns null.
                    if(columnsType[iterColCount].Equals("string"))
                    {
                        row[iterColCount] = parseObject.Get<string>(columnsName[iterColCount]);

                    }
                    else if(columnsType[iterColCount].Equals("ParseFile"))
                    {
                        if (parseObject.Get<ParseFile>(columnsName[iterColCount]) != null)
                        {
                            row[iterColCount] = parseObject.Get<ParseFile>(columnsName[iterColCount]).Url;

                        }
                        else
                        {
                            row[iterColCount] = "null";
                            Debug.LogWarning(row[iterColCount]);
                            // continue only skips logging the same value a second time.
                            continue;
                        }
                       
                    }

                    Debug.LogWarning(row[iterColCount]);
                    
                }

                dataTable.AddRow(row);
            }
          return;
        });


        return dataTable;
    }


    IEnumerator downloadImage(string url, int adIndex)
    {
        // An empty url, or the text "null" that GetData stores for a missing file, ends with no
        // sprite, so getSprite keeps returning null.
        if (url.Equals(string.Empty) || url.Equals("null"))
        {
            Debug.LogWarning("url is empty or null.");
            yield break;
        }

        // Only spaces are escaped; for example, "a b.png" becomes "a%20b.png".
        url = url.Replace(" ", "%20");
        Debug.Log("wait for image" + url);

        WWW www = new WWW(url);
        yield return www;

        // A failed download, or one overtaken by a request for another index, leaves no sprite.
        if (www.error != null || adIndex != index)
        {
            yield break;
        }

        // The sprite has a centre pivot and 128 pixels per unit; getSprite picks it up on its next
        // poll.
        adSprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f), 128);
    }
}
