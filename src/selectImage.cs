/*
 * Shows the current topic's image from Resources/images, using the name in
 * GlobalValues.imageNames. It then reveals the image by raising fillAmount by 0.1 every 0.1
 * seconds until full.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class selectImage : MonoBehaviour {
	Image myImage;
	// Use this for initialization
	void Start () {
		myImage=GetComponent<Image>();
		StartCoroutine(updateImage());
	}
	IEnumerator updateImage(){
		yield return new WaitForSeconds(0.1f);
		// curr_topic is 1-based, and this check keeps index curr_topic - 1 inside the list.
		if((GlobalValues.imageNames.Count>GlobalValues.curr_topic-1)&&GlobalValues.imageNames.Count>0){
			string imageName=(string)GlobalValues.imageNames[GlobalValues.curr_topic-1];
			print(imageName+" Image Name");
			Sprite sp= Resources.Load<Sprite>("images/"+imageName); 
			if(sp!=null){
				myImage.sprite=sp;
			}
			while(myImage.fillAmount<1){
				yield return new WaitForSeconds(0.1f);
				myImage.fillAmount =myImage.fillAmount+0.1f;
			}
		}
	}
}
