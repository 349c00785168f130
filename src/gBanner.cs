/*
 * Fetches a banner through three chained downloads: a config text for the package, then a link and
 * an image chosen by one random digit from that text. The image is then shown on canvasBanner.
 * BtnBanner opens the store page for the fetched link and hides the canvas.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gBanner : MonoBehaviour 
{
	public Canvas canvasBanner;
	public string gamePackageName;
	public string gameAccountName; 
	public Image uiBannerImg;
	public string bannerServerURL = "http://203.0.113.10/banners/";			
	public string bannerAppURL 	   = string.Empty;

	// Use this for initialization
	void Start () { StartCoroutine("ShowBanner"); }

	IEnumerator ShowBanner()
	{ 
		yield return new WaitForSeconds(1.0f);
		Debug.LogError("START BANNER");
		int     bannerId = 0;                
		WWW wwwBanId     = new WWW(bannerServerURL+"config/"+gamePackageName+".txt");
		yield return wwwBanId; 
		Debug.LogError(wwwBanId.text);

		string configText = wwwBanId.text;
		if(string.IsNullOrEmpty(configText)) yield break;
		// Picks one random character of the config, and a non-digit ends the coroutine. For
		// example, the config "135" yields banner 1, 3 or 5.
		if(!int.TryParse(configText[Random.Range(0,configText.Length)].ToString(), out bannerId)) yield break;
		Debug.Log(configText); 
		WWW wwwLinkId	   = new WWW(bannerServerURL+"link/"+bannerId.ToString()+".txt");
		yield return wwwLinkId;
		bannerAppURL = wwwLinkId.text;
		Debug.Log(bannerAppURL);
		WWW www = new WWW(bannerServerURL+"img/"+bannerId.ToString()+".png");
		yield return www;
		Texture2D texture = www.texture;
		uiBannerImg.sprite = Sprite.Create(texture,new Rect(0,0,texture.width,texture.height), new Vector2(0.5f,0.5f));
		canvasBanner.enabled = true;
		Debug.LogError("END BANNER");
	}

	public void BtnBanner()
	{ 
		Debug.Log("OPEN");
		// The fetched link text is trimmed and escaped to serve as the store id, and null becomes
		// empty.
		Application.OpenURL("market://details?id="+System.Uri.EscapeDataString((bannerAppURL ?? string.Empty).Trim()));
		canvasBanner.enabled = false;
	}
}
