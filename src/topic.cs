using UnityEngine;
using UnityEngine.UI;

public class topic : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// curr_topic is 1-based and must already have a title in the list, or this throws.
		GetComponent<Text> ().text =(string) GlobalValues.topics [GlobalValues.curr_topic - 1];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
