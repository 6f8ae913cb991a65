/*
 * Fetches a JSON record from url with a Basic authorization header and downloads the image it
 * names. The image is shown on every AdImages entry unless the record's pkg equals gamePkg.
 * onImageClick opens the store page for whichever pkg was stored last.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Collections;
using System.Text;
using System;
using System.Security.Cryptography.X509Certificates;

public class AdsLoader : MonoBehaviour
{
	public string gamePkg;
	public RawImage[] AdImages;
	public string url = "https://ads.example/api/GameAds/getGameAds.php";

	private string pkg = "com.qs.zombiesurvival.freeactiongames";

	void Start()
	{

		StartCoroutine(GetText());
    }

	string authenticate(string username, string password)
	{
		string auth = username + ":" + password;
		// Basic authorization is "user:pass" encoded as ISO-8859-1 bytes, then Base64.
		auth = System.Convert.ToBase64String(System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(auth));
		auth = "Basic " + auth;
		return auth;
	}

	IEnumerator GetText()
	{

		string authorization = this.authenticate("USERNAME", "PASSWORD");
		UnityWebRequest www = UnityWebRequest.Get(url);
		www.SetRequestHeader("AUTHORIZATION", authorization);
		yield return www.Send();
		string result = www.downloadHandler.text;
		// Stripping the square brackets lets a one-element JSON array parse as a single GameInfo
		// object.
		result = result.Replace("[", string.Empty);
		result = result.Replace("]", string.Empty);

        // A response of 10 characters or fewer is treated as empty, and nothing is shown.
        if (result.Length > 10)
        {
			GameInfo gameInfo = JsonUtility.FromJson<GameInfo>(result);
			WWW urlImage = new WWW(gameInfo.image);
			// pkg is replaced before the comparison, so the click target changes even when the
			// image is not applied.
			pkg = gameInfo.pkg;
			yield return urlImage;

			if(!pkg.Equals(gamePkg))
            {
				applyAdImage(urlImage.texture);
			}
		}
	}

	public void onImageClick()
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + pkg);
    }

	public void applyAdImage(Texture2D tex)
	{
		for (int i = 0; i < AdImages.Length; i++)
		{

			AdImages[i].GetComponent<Button>().interactable = true;
			AdImages[i].enabled = true;
			AdImages[i].texture = tex;
		}

	}
}
