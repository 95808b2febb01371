using UnityEngine;

public class SliderValue : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // The slider starts at the shared text size, 30 unless changed.
        GetComponent<UnityEngine.UI.Slider>().value = GlobalValues.textSize;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
