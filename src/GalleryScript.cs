/*
 * Builds the topic list screen from GlobalValues.topics. Start sizes the grid cells to the
 * parent's width and instantiates the cell for topic 0 and one custom ad cell. spawnItParallel
 * then adds the remaining topics 0.1 s apart. spawnit fills each cell with a random color, the
 * topic text and an image. A click on a cell stores that topic in curr_topic, sets showNow and
 * loads MyScene.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GalleryScript : MonoBehaviour {

	public GoogleAnalyticsV3 googleAnalytics;
	public GameObject parent;
	public GameObject child;
    public GameObject customAd;


    protected FileInfo theSourceFile = null;
    protected StreamReader reader = null;
    public TextAsset textasset=null;
	public Text selectTopic;
	protected string text = " "; 
	/// <summary>
	/// Each entry must be "#" followed by six hex digits, because getColorVector reads the channels
	/// at fixed offsets 1, 3 and 5.
	/// </summary>
	public static string[] colorPick = {  "#ff7f7f",  "#ccff00", "#00ffff", 
		"#40e0d0",  "#ffa500","#81d8d0",  
		"#f6546a",  "#ffa500", "#7fffd4",  "#ffb6c1","#daa520","#6dc066"};

	public static Vector4 getColorVector(){

		int num = Random.Range (0, colorPick.Length);
		string hex = colorPick[num];
		// Splits the picked string into two-digit channels: "#ff7f7f" gives 255, 127 and 127,
		// which scale to about 1.0, 0.5 and 0.5, with alpha 1.
		string hex1 = hex.Substring (1, 2);
		string hex2 = hex.Substring (3, 2);
		string hex3 = hex.Substring (5, 2);
		int r = int.Parse(hex1,  System.Globalization.NumberStyles.HexNumber );
		int g = int.Parse(hex2,  System.Globalization.NumberStyles.HexNumber );
		int b = int.Parse(hex3,  System.Globalization.NumberStyles.HexNumber );
		return new Vector4(r/255.0f, g/255.0f, b/255.0f, 1);
	}

    public void makeGlobalTitleArray()
    {

    }

	void Start () {

        // Each cell takes the parent's full width and keeps its height, so the grid forms a single
        // column.
        parent.GetComponent<GridLayoutGroup>().cellSize= new Vector2(parent.GetComponent<RectTransform>().rect.width,
            parent.GetComponent<GridLayoutGroup>().cellSize.y);

        googleAnalytics.LogScreen(new	AppViewHitBuilder().SetScreenName(Application.bundleIdentifier).SetCustomDimension(1,"Gallery"));

        // Topic 0 is spawned here directly, which is why spawnItParallel starts at index 1.
        GameObject go = Instantiate(child);
		StartCoroutine(spawnit(go, 0));

        GameObject adgo = Instantiate(customAd);
        StartCoroutine(spawnitAds(adgo));

        StartCoroutine(spawnItParallel(1));

	}

	IEnumerator spawnItParallel(int i){

		print("Im parallel");

		// Each index starts a new coroutine for the next index after 0.1 s; once i reaches
		// topics.Count, the chain waits once more and ends.
		if (i < GlobalValues.topics.Count) {
			GameObject go = Instantiate(child);
			StartCoroutine(spawnit(go, i));
            yield return new WaitForSeconds(0.1f);
			StartCoroutine(spawnItParallel(i + 1));
		} else {

            yield return new WaitForSeconds(0.1f);

        }

	}

    IEnumerator spawnitAds(GameObject go)
    {
        // Yielding a plain object waits one frame before the cell is parented.
        yield return go;

        go.transform.SetParent(parent.transform);
        go.transform.localScale = new Vector3(1, 1, 1);

    }



    IEnumerator spawnit(GameObject go,int i)
    {
        yield return go;

        // SetParent keeps the world transform, so the local scale is reset to 1 to make the cell
        // follow the layout's scale.
        go.transform.SetParent (parent.transform);
		go.transform.localScale = new Vector3 (1, 1, 1);
		go.GetComponent<Image>().color = getColorVector();
		// The cell is named by its index, for example "3".
		go.gameObject.name = string.Empty + i;
		Transform[] trr = go.GetComponentsInChildren<Transform>();

		// Every transform in the cell, the cell itself included, is checked for the names "mytext"
		// and "myimage".
		foreach(Transform tr in trr){
			if(tr.gameObject.name=="mytext"){
				tr.GetComponent<Text>().text = string.Empty + GlobalValues.topics[i];
			}

			if(tr.gameObject.name=="myimage"){

                // The sprite is loaded from Resources/images by the name at the same index in
                // imageNames. If the name is missing, the sprite is missing, or the loaded
                // sprite's name differs, the "icon" sprite is used instead.
                if (GlobalValues.imageNames.Count > 0 && GlobalValues.imageNames.Count> i)
                {
                    string imageName = (string)(GlobalValues.imageNames[i]);
                    Sprite sp = Resources.Load<Sprite>("images/" + imageName);
                    if (sp != null && sp.name.Equals(imageName))
                    {
                        tr.GetComponent<Image>().sprite = sp;
                    }
                    else
                    {
                        Sprite spp = Resources.Load<Sprite>("icon");
                        tr.GetComponent<Image>().sprite = spp;
                    }
                }
                else
                {
                    Sprite sp = Resources.Load<Sprite>("icon");
                    tr.GetComponent<Image>().sprite = sp;
                }



            }
		}

		Button b = go.GetComponent<Button>();
		// The lambda captures this cell's own i, so each button opens its own topic.
		b.onClick.AddListener(() =>
			{
				main_level(i);
			});
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetKey(KeyCode.Escape)){
			// Escape goes home without setting showNow.
			Application.LoadLevel("home");
		}
	}

	public void main_level(int i){
		print(i);
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Topics").SetEventAction((string)GlobalValues.topics[i]));
        // curr_topic is one-based, so cell 0 selects topic 1.
        GlobalValues.curr_topic = (i+1);
        GlobalValues.showNow = true;
        Application.LoadLevel ("MyScene");
	}

	public void left_(){
        GlobalValues.showNow = true;
		Application.LoadLevel ("home"); 
	}

	public void right_(){

		GlobalValues.curr_topic = 1;
        GlobalValues.showNow = true;
        Application.LoadLevel ("MyScene");
	}
}
