/*
 * Pressing C saves a screenshot to a numbered PNG under Application.dataPath/ScreenShot. The
 * counter starts at 0 each run and goes up once per capture. CaptureCamera renders one camera into
 * a temporary RenderTexture, reads the given rect into a texture, restores the camera and writes a
 * PNG to a fixed path.
 */
using UnityEngine;
using System.IO;


public class Screenshot : MonoBehaviour {
    private string mPath1;
    private int index = 0;

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown (KeyCode.C)) {
            Debug.LogError ("CaptureScreenshot");
            mPath1 = Application.dataPath + "/ScreenShot/ScreenShot" + index + ".png";
            CaptureByUnity (mPath1);
        }
    }

    private void CaptureByUnity (string mFileName) {
        //直接截图
        ScreenCapture.CaptureScreenshot (mFileName, 1);
        // The counter is not saved, so after a restart ScreenShot0.png and later files are written
        // again.
        index++;
    }
    Texture2D CaptureCamera (Camera camera, Rect rect) {
        // 创建一个RenderTexture对象  
        RenderTexture rt = new RenderTexture ((int) rect.width, (int) rect.height, 0);
        // 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机  
        camera.targetTexture = rt;
        camera.Render ();

        // 激活这个rt, 并从中中读取像素。  
        RenderTexture.active = rt;
        Texture2D screenShot = new Texture2D ((int) rect.width, (int) rect.height, TextureFormat.RGB24, false);
        // rect是可视屏幕上左上角坐标，x,y一定要填rect的真实坐标  
        screenShot.ReadPixels (rect, 0, 0);
        screenShot.Apply ();

        // 重置相关参数，以使用camera继续在屏幕上显示  
        camera.targetTexture = null;
        // Clearing the target and active texture returns the camera to drawing on screen before rt
        // is destroyed.
        RenderTexture.active = null;
        GameObject.Destroy (rt);
        // 最后将这些纹理数据，成一个png图片文件  
        byte[] bytes = screenShot.EncodeToPNG ();
        string filename = Application.dataPath + "/Screenshot.png";
        System.IO.File.WriteAllBytes (filename, bytes);
        Debug.Log (string.Format ("截屏了一张照片: {0}", filename));
        return screenShot;
    }
}
