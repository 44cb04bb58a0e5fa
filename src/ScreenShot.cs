/*
 * Keeps a single instance alive across scene loads and destroys any duplicates. When the S key is
 * released, it saves a screenshot at three times screen resolution into a Screen folder in the
 * parent of Application.dataPath, named by hour, minute and second.
 */
using System.IO;
using UnityEngine;

public class ScreenShot : MonoBehaviour
{
    public static ScreenShot scrsh;

    private void Awake()
    {
        if (scrsh == null)
        {
            DontDestroyOnLoad(gameObject);
            scrsh = this;
        }
        else if (scrsh != this)
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (!Directory.Exists(Application.dataPath + "/../Screen"))
        {
            Directory.CreateDirectory(Application.dataPath + "/../Screen");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.S))
        {
            // Two captures within the same second get the same file name. The logged path is built
            // a second time, so it can show a later second than the saved file.
            ScreenCapture.CaptureScreenshot(Application.dataPath + "/../Screen/Screen" + System.DateTime.Now.ToString("HHmmss") + ".png",3);
            Debug.Log(Application.dataPath + "/../Screen/Screen" + System.DateTime.Now.ToString("HHmmss") + ".png");

        }
    }
}
