/*
 * Scales the cutscene object uniformly at Start so a layout designed for 960x640 fits the current
 * resolution.
 */
using UnityEngine;

public class CutSceneCameraControl : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        _ParseNormalizedView();            
    }

    void _ParseNormalizedView()
    {
        var resSize = UIMG.GetResolution();
        var screenRatio = resSize.x * 1.0f / resSize.y;
        var modelRatio = 1.5f;
        float ratio;

        // Wide screens (aspect 1.5 or more) scale by width, others by height. For example,
        // 1136x640 gives ratio 1136/960 ≈ 1.183, while 1024x768 (aspect 1.33) gives 768/640 = 1.2.
        if (screenRatio >= modelRatio)
        {
            ratio = resSize.x * 1.0f / 960;
        }
        else
        {
            ratio = resSize.y * 1.0f / 640;
        }
        
        gameObject.transform.localScale = new Vector3(ratio, ratio, 1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
