using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class tweet : MonoBehaviour
{
    void Start ()
    {

    }

    void Update ()
    {

    }

    public void share(int type)
    {
        Debug.Log("type:" + type);
        StartCoroutine("WaitSS", type);
    }

    string imagePath
    {
        get
        {
            return Application.persistentDataPath + "/image.png";
        }
    }

    IEnumerator WaitSS(int type)
    {
        // The earlier share's file goes first, so the loop below waits for this screenshot.
        System.IO.File.Delete(imagePath);
        Application.CaptureScreenshot("image.png");
        Debug.Log("path;" + Application.streamingAssetsPath);

        long filesize = 0;

        // Polls once per frame until the new screenshot file exists with a nonzero length, so
        // sharing never starts on a missing, empty or earlier image.
        while (filesize == 0)
        {
            yield return null;
            System.IO.FileInfo fi = new System.IO.FileInfo(imagePath);
            if (fi != null && fi.Exists)
            {
                filesize = fi.Length;
            }
        }

        string tweetText = string.Empty;
        // Type 0 adds the bonus and job text, type 1 a fixed line; any other value shares only the
        // hashtag.
        if (type == 0)
        {
            tweetText = "こんな勇者ができたよ！ ボーナス【" + General.bonus + "】　職業【" + GameObject.Find("Canvas/Job/Job").GetComponent<Text>().text + "】";
        }
        else if (type == 1)
        {
            tweetText = "勇者の冒険！";
        }

		string url = string.Empty;
		url = "【ゆぼひくっ！】android: https://play.google.com/store/apps/details?id=com.RaltedexInd.HerosBonus";
        SocialConnector.Share(tweetText + " #ゆぼひくっ！\n", url, imagePath);
    }
}
