/*
 * Builds Android share intents through Unity's Java bridge and opens the store page. ShareImage
 * first runs ScreenShotAndSave to capture the screen and move the capture into the app's own folder.
 * It then sends an ACTION_SEND intent carrying the file URI, the gameLink text and the subject,
 * started from the current Unity activity. ShareLink sends the same text and subject as plain text
 * with no attachment, and RateApp only hands the store URL to the OS.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ShareManager : MonoBehaviour
{
    private AndroidJavaObject toastExample;
    private AndroidJavaObject activityContext;
    bool takeHiResShot = false;
    string gameLink="Download the game on play store at \nhttps://play.google.com/store/apps/details?id=com.example.flapbird";
    string subject="Flap Bird Fly";
    /// <summary>
    /// Looks for the capture at persistentDataPath/fileName, creates filePath when it is missing,
    /// and moves the file there under the same name.
    /// </summary>
    IEnumerator ScreenShotAndSave(string filePath,string fileName)
    {
        bool isDone = false;
        File.Delete(Path.Combine(Application.persistentDataPath, fileName));
        Application.CaptureScreenshot(fileName);
        // The engine writes the capture at the end of the frame, so the move waits for the new file.
        while(!File.Exists(Path.Combine(Application.persistentDataPath, fileName)))
        {
            yield return null;
        }
        isDone = true;
        Debug.Log(Application.persistentDataPath);
        if (isDone)
        {
            string existingFilename = Path.Combine(Application.persistentDataPath, fileName);
            string newFilename = filePath+"/"+fileName;
            if(!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            // File.Move throws when the target already exists, so any earlier screenshot at the
            // target is deleted first.
            if(File.Exists(newFilename))
            {
                File.Delete(newFilename);
            }
            // When no capture file is found under persistentDataPath, nothing is moved and the
            // target folder keeps no screenshot.
            if(File.Exists(existingFilename))
            {
                File.Move(existingFilename, newFilename);
                isDone = false;
            }
        }
    }
    public void ShareImage()
    {
        StartCoroutine(ShareImageAfterCapture());
    }
    IEnumerator ShareImageAfterCapture()
    {
        string filePath=Application.persistentDataPath+"/ScreenShots/";
        string fileName="Screenshot_FlappyBrid.png";
        string path=filePath+fileName;
        yield return StartCoroutine(ScreenShotAndSave(filePath,fileName));
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://"+path);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), gameLink);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"),subject);
        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        // Intents must be started from an Android activity, and UnityPlayer exposes the running
        // one in its static currentActivity field.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
    public void RateApp()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.flapbird");
    }
    /// <summary>
    /// Same ACTION_SEND flow as ShareImage, but with the text/plain type and only the subject and
    /// link text as extras.
    /// </summary>
    public void ShareLink()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"),subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), gameLink);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

}
