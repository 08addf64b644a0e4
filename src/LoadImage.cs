/*
 * Starts three independent downloads in Start when the device reports some network reachability:
 * an image loaded into a texture, and two text responses. Each result is stored on the GameManager
 * singleton only when its request succeeds. The coroutines run concurrently and finish in any
 * order, so readers of GameManager must cope with these fields still being unset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
public class LoadImage : MonoBehaviour
{

    /// <summary>The ad server's address, that the three requests are sent to.</summary>
    public string server = "http://203.0.113.10";
    private string WebUrl;
    Texture2D tex;
    WWW Link;


    void Start()
    {
        StartCoroutine(LoadImageInternet());
        StartCoroutine(GetTextLink());
        StartCoroutine(GetTextBool());
    }

    /// <summary>
    /// Uses the legacy WWW API, while the other two requests use UnityWebRequest.
    /// </summary>
    IEnumerator LoadImageInternet()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            WebUrl = server + "/unity-ads/api/getAdImg?id=1";
            // LoadImageIntoTexture replaces this texture's size and contents with those of the
            // downloaded image.
            tex = new Texture2D(4, 4, TextureFormat.DXT1, false);

            Link = new WWW(WebUrl);
            yield return Link;
            // A failed download leaves GameManager.Instance.texture as it was.
            if (string.IsNullOrEmpty(Link.error))
            {
                Link.LoadImageIntoTexture(tex);

                GameManager.Instance.texture = tex;
                Analytics.LogEvent("Image is Loaded", "Image is Loaded", 1);
            }
            Link.Dispose();
        }
    }

	IEnumerator GetTextLink()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			UnityWebRequest www = UnityWebRequest.Get(server + "/unity-ads/api/getAdPs?id=1");
			yield return www.SendWebRequest();

			// On a network or HTTP error only the message is logged, and the previous value of
			// link is kept.
			if (www.isNetworkError || www.isHttpError)
			{
				Debug.Log(www.error);
			}
			else
			{
				GameManager.Instance.link = www.downloadHandler.text;
				Debug.Log(www.downloadHandler.text);
				Analytics.LogEvent("The Game Link is ", GameManager.Instance.link, 1);
				// Or retrieve results as binary data
				byte[] results = www.downloadHandler.data;

			}
			www.Dispose();
		}
	}



	IEnumerator GetTextBool()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			UnityWebRequest www = UnityWebRequest.Get(server + "/unity-ads/api/getAdStatus?id=1");
			yield return www.SendWebRequest();

			if (www.isNetworkError || www.isHttpError)
			{
				Debug.Log(www.error);
			}
			else
			{
				
				Debug.Log(www.downloadHandler.text);
				// Stored as the raw response text, without parsing.
				GameManager.Instance.boolyesno = www.downloadHandler.text;
				// Or retrieve results as binary data
				byte[] results = www.downloadHandler.data;
			}
			www.Dispose();
		}
	}
}
