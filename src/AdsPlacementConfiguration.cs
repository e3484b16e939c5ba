/*
 * Loads an ad mediation setup for this app's bundle identifier from a REST backend, caches the
 * reply in PlayerPrefs, and turns it into ad network components on this GameObject. Start raises
 * UpdateAdsConfiguration, and the next Update in play mode clears it and calls GetAdMediation.
 * That method replays the cached reply while the last fetch is under a day old; otherwise it sends
 * a request whose coroutine hands the body to AdServerResponse. AdServerResponse stores the key
 * strings and isKidoz in fields, then builds an AdsConfiguration for AttachConfigurationData,
 * which removes earlier components and calls SetAdNetwork per slot, reading those fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[ExecuteInEditMode]
public class AdsPlacementConfiguration : MonoBehaviour {
	private const string PARSE_APP_ID = "YOUR_PARSE_APP_ID";
	private const string PARSEREST_API_KEY = "YOUR_PARSE_REST_API_KEY";

	private const string PARSE_APP_ID_iOS = "YOUR_PARSE_APP_ID_IOS";
	private const string PARSEREST_API_KEY_iOS = "YOUR_PARSE_REST_API_KEY_IOS";

	/// <summary>
	/// Header names sent with every request; CallForConf pairs each with the matching constant
	/// above.
	/// </summary>
	private const string APP_ID_KEY = "X-Parse-Application-Id";
	private const string REST_API_ID_KEY = "X-Parse-REST-API-Key";
	private const string CONTENT_TYPE_KEY = "Content-Type";
	private const string CONTENT_TYPE_JSON = "application/json";

	private const string BASE_URL = "https://parseapi.back4app.com/";
	/// <summary>
	/// Appended to BASE_URL; CallForConf then adds a where filter on buildId.
	/// </summary>
	private const string CLASSES = "classes/AdMediation";
	public AdsManager adsManager;

	public static bool isdebugEnabled=false;
	/// <summary>
	/// Written by AdServerResponse and read by SetAdNetwork when it creates components, so they
	/// must be filled before AttachConfigurationData runs; with several results, the last result's
	/// values remain.
	/// </summary>
	private string admobBannerid;
	private string admobInterstitialid;
	private string admobInterstitialRewardedid;
	private string revmobid;

	/// <summary>
	/// Each list's index picks the server slot: index 0 uses slot1 and index 1 uses slot2. Later
	/// entries are ignored, and rewarded video uses only index 0.
	/// </summary>
	public List<eGameStates> bannerSlots=new List<eGameStates> ();
	public List<eGameStates> interstitialSlots=new List<eGameStates> ();
	public List<eGameStates> rewardedvideoSlots=new List<eGameStates> ();
	public List<eGameStates> nativeadSlots=new List<eGameStates> ();
	/// <summary>
	/// Polled by Update; setting it true again at runtime makes the next play-mode frame run
	/// GetAdMediation once more.
	/// </summary>
	public bool UpdateAdsConfiguration=false;
	DateTime currentDate = System.DateTime.Now ;
	private DateTime oldDate;
	/// <summary>
	/// Overwritten from the server reply; when true, AttachConfigurationData keeps the KidozMethods
	/// components already on the GameObject instead of building networks from slots.
	/// </summary>
	public bool isKidoz=false;
	void Start(){
		UpdateAdsConfiguration=true;
	}
	void CallForConf(){
		string urlClasses = BASE_URL + CLASSES;
		// Filters the query to records whose buildId equals the bundle identifier, written as a
		// JSON object after ?where=.
		string whereQuery = "?where={\"buildId\":\""+Application.bundleIdentifier+"\"}" ;
		urlClasses+=whereQuery;
		
		Dictionary<string, string>headersClasses = new Dictionary<string, string>();
		headersClasses.Add(APP_ID_KEY, PARSE_APP_ID) ;
		headersClasses.Add(REST_API_ID_KEY, PARSEREST_API_KEY) ;
		headersClasses.Add(CONTENT_TYPE_KEY, CONTENT_TYPE_JSON) ;
		// A null body with headers makes WWW send a GET request.
		WWW wwwReqClasses = new WWW(urlClasses ,null, headersClasses) ;

		// The reply arrives on a later frame through the coroutine, so CallForConf returns before
		// anything is attached.
		StartCoroutine(AdMediationRequest(wwwReqClasses ));
	}
	void GetAdMediation(){
		
		// On first run the stored time is now, so the difference is zero and the cache-or-fetch
		// branches below decide.
		if (!PlayerPrefs.HasKey ("adslTime")) {
			PlayerPrefs.SetString ("adslTime", System.DateTime.Now.ToBinary ().ToString());
		}
		currentDate = System.DateTime.Now ;
		// The time is kept as the ToBinary long written as a string, and FromBinary restores it.
		oldDate = DateTime.FromBinary (long.Parse(PlayerPrefs.GetString ("adslTime"))) ;

		System.TimeSpan difference = currentDate.Subtract(oldDate) ;
		Debug.Log (difference.Ticks);
		// Days counts whole 24-hour periods, so 23h59m since the last fetch gives 0 and the cache
		// is used. The timestamp is reset before the request completes, so after a failed refresh
		// the older cached body serves until the next day.
		if ( difference.Days > 0) {
			
			PlayerPrefs.SetString("adslTime",System.DateTime.Now .ToBinary ().ToString());
			CallForConf();
		} else if (PlayerPrefs.HasKey ("AdServerResponse")) {

			// Cache younger than a day: the stored body is parsed as if it had just arrived, with
			// no network call.
			AdServerResponse(true,PlayerPrefs.GetString("AdServerResponse"));
		} else {

			CallForConf();
		}
	}

	IEnumerator AdMediationRequest(WWW www)
	{
		// Suspends the coroutine until the request finishes, successfully or not.
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			Debug.Log("WWW Ok!: " + www.text);
			// The reply is applied before it is cached, so if parsing throws, the coroutine stops
			// and the old cached body stays.
			AdServerResponse(true, www.text);
			PlayerPrefs.SetString("AdServerResponse",www.text);

		}
		else
		{
			Debug.Log("WWW Error!: " + www.error);
			// A failed refresh falls back to the cached body. With no cache, AdServerResponse
			// ignores the false status, so nothing is attached or enabled.
			if (PlayerPrefs.HasKey ("AdServerResponse")) {
				AdServerResponse(true,PlayerPrefs.GetString("AdServerResponse"));
			} else {
				AdServerResponse(false,www.error);
			}
			
		}

	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the old components still exist briefly;
	/// clearing the two android lists stops AdsManager from using them. KidozMethods components are
	/// left for AttachConfigurationData to handle.
	/// </summary>
	public void RemoveOldConfiguration(){
		
		RevMobMethods[] revmobMethods= gameObject.GetComponents<RevMobMethods>();
		foreach (RevMobMethods rmm in revmobMethods) {
			Destroy(rmm);
		}
		ChartboostMethods[] chartboostMethods=gameObject.GetComponents<ChartboostMethods>();
		foreach ( ChartboostMethods rmm in chartboostMethods) {
			Destroy(rmm);
		}

		AdmobMethods[] admobMethods=gameObject.GetComponents<AdmobMethods>();
		foreach (AdmobMethods rmm in admobMethods) {
			Destroy(rmm);
		}

		ApplovinMethods[] applovinMethods=gameObject.GetComponents<ApplovinMethods>();
		foreach (ApplovinMethods rmm in applovinMethods) {
			Destroy(rmm);
		}

		this.GetComponent<AdsManager>().androidBannerAds.Clear();
		this.GetComponent<AdsManager>().androidInterstitialAds.Clear();
		
	}
	void Update(){
		// ExecuteInEditMode runs Update in the editor too, where nothing is fetched or attached.
		if (UpdateAdsConfiguration && Application.isPlaying) {
			// Cleared first so one request is started per raise of the flag.
			UpdateAdsConfiguration=false;
			GetAdMediation ();
		}
	}
	/// <summary>
	/// Splits slot on commas and adds one component per recognised code, with priority equal to the
	/// code's position. Example: "am,al" gives AdmobMethods at priority 0 and ApplovinMethods at 1.
	/// Unknown or empty codes still advance the counter, so "am,,al" puts ApplovinMethods at 2.
	/// Codes match exactly, so " al" matches nothing. slot must not be null, or Split throws.
	/// </summary>
	public void SetAdNetwork(string slot,eGameStates val,eAdsType adType){
	
		string[] admediation = slot.Split (',');
		int priority = 0;
		foreach (string item in admediation) {
			if(item=="am"){
				AdmobMethods admobMethods=gameObject.AddComponent<AdmobMethods>();
				admobMethods.configuration=new AdNetworkInfo();
				admobMethods.configuration.showThisAdAt=val;
				admobMethods.configuration.adNetworkType=eAdsNetworkType.MONETIZATION;
				admobMethods.configuration.adPriority=priority;
				if(adType==eAdsType.BANNER){
					admobMethods.configuration.adType=eAdsType.BANNER;
					admobMethods.androidID=admobBannerid;
					adsManager.androidBannerAds.Add(admobMethods);
				
				}else if( adType==eAdsType.INTERSTITIAL){
					admobMethods.configuration.adType=eAdsType.INTERSTITIAL;
					admobMethods.androidID=admobInterstitialid;
					adsManager.androidInterstitialAds.Add(admobMethods);
				}else{
					// Any type other than BANNER and INTERSTITIAL is treated as video, uses the
					// rewarded key, and joins the interstitial list.
					admobMethods.configuration.adType=eAdsType.VIDEO;
					admobMethods.androidID=admobInterstitialRewardedid;
					adsManager.androidInterstitialAds.Add(admobMethods);
				}
				
			}
			if(item=="cb"){
				ChartboostMethods chartboostMethods=gameObject.AddComponent<ChartboostMethods>();
				chartboostMethods.configuration=new AdNetworkInfo();
				chartboostMethods.configuration.showThisAdAt=val;
				chartboostMethods.configuration.adNetworkType=eAdsNetworkType.MONETIZATION;
				chartboostMethods.configuration.adPriority=priority;
				if(adType==eAdsType.BANNER){
					chartboostMethods.configuration.adType=eAdsType.BANNER;
					adsManager.iOSBannerAds.Add(chartboostMethods);
				}else if( adType==eAdsType.INTERSTITIAL){
					chartboostMethods.configuration.adType=eAdsType.INTERSTITIAL;
					adsManager.androidInterstitialAds.Add(chartboostMethods);
				}else{
					chartboostMethods.configuration.adType=eAdsType.VIDEO;
					adsManager.androidInterstitialAds.Add(chartboostMethods);
				}
			}
			// A cross-promo entry is always an interstitial, whatever adType was passed.
			if(item=="cp"){
				ChartboostMethods chartboostMethodsCrossPromo=gameObject.AddComponent<ChartboostMethods>();
				chartboostMethodsCrossPromo.configuration=new AdNetworkInfo();
				chartboostMethodsCrossPromo.configuration.showThisAdAt=val;
				chartboostMethodsCrossPromo.configuration.adNetworkType=eAdsNetworkType.CROSSPROMO;
				chartboostMethodsCrossPromo.configuration.adPriority=priority;
				chartboostMethodsCrossPromo.configuration.adType=eAdsType.INTERSTITIAL;
				adsManager.androidInterstitialAds.Add(chartboostMethodsCrossPromo);
			}
			if(item=="rm"){
				
				RevMobMethods revmobMethods=gameObject.AddComponent<RevMobMethods>();
				revmobMethods.configuration=new AdNetworkInfo();
				revmobMethods.configuration.showThisAdAt=val;
				// Only the "Android" entry of appIds is set from the server key.
				revmobMethods.appIds["Android"] = revmobid;
				revmobMethods.configuration.adNetworkType=eAdsNetworkType.MONETIZATION;
				revmobMethods.configuration.adPriority=priority;
				if(adType==eAdsType.BANNER){
					revmobMethods.configuration.adType=eAdsType.BANNER;
					adsManager.androidBannerAds.Add(revmobMethods);
				}else if( adType==eAdsType.INTERSTITIAL){
					revmobMethods.configuration.adType=eAdsType.INTERSTITIAL;
					adsManager.androidInterstitialAds.Add(revmobMethods);
				}else{
					revmobMethods.configuration.adType=eAdsType.VIDEO;
					adsManager.androidInterstitialAds.Add(revmobMethods);
				}
			}
			if(item=="al"){
				
				ApplovinMethods applovinMethods=gameObject.AddComponent<ApplovinMethods>();
				applovinMethods.configuration=new AdNetworkInfo();
				applovinMethods.configuration.showThisAdAt=val;
				applovinMethods.configuration.adNetworkType=eAdsNetworkType.MONETIZATION;
				applovinMethods.configuration.adPriority=priority;
				if(adType==eAdsType.BANNER){
					applovinMethods.configuration.adType=eAdsType.BANNER;
					adsManager.androidBannerAds.Add(applovinMethods);
				}else if( adType==eAdsType.INTERSTITIAL){
					applovinMethods.configuration.adType=eAdsType.INTERSTITIAL;
					adsManager.androidInterstitialAds.Add(applovinMethods);
				}else{
					applovinMethods.configuration.adType=eAdsType.VIDEO;
					adsManager.androidInterstitialAds.Add(applovinMethods);
				}
			}
			// Advances for every item, recognised or not.
			priority++;
		}
	
	}
	/// <summary>
	/// Rebuilds the attached networks from conf. In Kidoz mode it enables AdsManager with the
	/// existing KidozMethods and returns before any slot is processed; otherwise it destroys those
	/// components. conf's banner, interstitial and rewardedvideo parts must be present for the
	/// non-empty slot lists.
	/// </summary>
	public void AttachConfigurationData (AdsConfiguration conf) {

		RemoveOldConfiguration ();

			KidozMethods[] kidozMethods=null;
			if(isKidoz){
				this.GetComponent<AdsManager>().enabled = true;
				kidozMethods = gameObject.GetComponents<KidozMethods>();
				foreach (KidozMethods kmm in kidozMethods) {
					// Kidoz components must already carry a configuration; banners go to the
					// banner list and every other type goes to interstitials.
					if(kmm.configuration.adType == eAdsType.BANNER){
						GetComponent<AdsManager>().androidBannerAds.Add(kmm);
					}else{
						GetComponent<AdsManager>().androidInterstitialAds.Add(kmm);
					}
				}
				return;
			}else{
				kidozMethods = gameObject.GetComponents<KidozMethods>();
				foreach (KidozMethods kmm in kidozMethods) {
					Destroy(kmm);
				}
			}
			for (int i=0; i<bannerSlots.Count; i++) {
			
			
				eGameStates slotid = bannerSlots [i];
				if (i == 0) {
					SetAdNetwork (conf.banner.slot1, slotid,eAdsType.BANNER);
				} else if (i == 1) {
					SetAdNetwork (conf.banner.slot2, slotid,eAdsType.BANNER);
				}
			
			}
			for (int i=0; i<interstitialSlots.Count; i++) {
			
			
				eGameStates slotid = interstitialSlots [i];
				if (i == 0) {
					SetAdNetwork (conf.interstitial.slot1, slotid,eAdsType.INTERSTITIAL);
				} else if (i == 1) {
					SetAdNetwork (conf.interstitial.slot2, slotid,eAdsType.INTERSTITIAL);
				}
			
			}
			for (int i=0; i<rewardedvideoSlots.Count; i++) {
			
			
				eGameStates slotid = rewardedvideoSlots [i];
				if (i == 0) {
					SetAdNetwork (conf.rewardedvideo.slot1, slotid,eAdsType.VIDEO);
				}
			
			
			}
			for (int i=0; i<nativeadSlots.Count; i++) {
			
			
				eGameStates slotid = nativeadSlots [i];
			
			
			}
			// Enabled only after the lists are filled, so AdsManager starts with the new setup.
			this.GetComponent<AdsManager> ().enabled = true;
	
	}

	/// <summary>
	/// Ignores a false status. Expects a query reply of the form {"results":[...]}; each result's
	/// keys are read in turn, so the last result wins. A missing "results" key changes nothing and
	/// leaves AdsManager as it was; an empty list just enables AdsManager with no new networks.
	/// </summary>
	public void AdServerResponse(bool status, string response){
		if (status) {
			JSONObject obj = new JSONObject (response);
			int itemIndex= obj.keys.IndexOf("results");
			if(itemIndex>=0){
				JSONObject results=obj.list[itemIndex];
				
				if(results.list.Count>0){
					foreach (JSONObject item in results.list) {
						
						itemIndex=item.keys.IndexOf("adNetwork"); 
						
						// adNetwork holds a nested JSON object; Print turns it back into text,
						// which replaces response and is parsed again with MiniJSON below.
						response=item.list[itemIndex].Print();
						itemIndex=item.keys.IndexOf("adMobBannerKey"); 
						// Print keeps the JSON quotes around a string, so they are stripped:
						// "\"abc\"" becomes abc.
						admobBannerid=item.list[itemIndex].Print().Replace("\"",string.Empty);
						itemIndex=item.keys.IndexOf("adMobInterstitialKey"); 
						admobInterstitialid=item.list[itemIndex].Print().Replace("\"",string.Empty);
						
						itemIndex=item.keys.IndexOf("revMobKey"); 
						revmobid=item.list[itemIndex].Print().Replace("\"",string.Empty);
						itemIndex=item.keys.IndexOf("adMobInterstitialRewarded");
						
						admobInterstitialRewardedid=item.list[itemIndex].Print().Replace("\"",string.Empty);
						itemIndex=item.keys.IndexOf("isKidoz"); 

						// Quote stripping lets both a JSON boolean and the string "true" parse;
						// any other text makes bool.Parse throw a FormatException.
						isKidoz=bool.Parse(item.list[itemIndex].Print().Replace("\"",string.Empty));

					
					}
					obj.Clear();
					var dict = ANMiniJSON.Json.Deserialize(response) as Dictionary<string, object>;

					AdsConfiguration adsConfiguration=new AdsConfiguration ();
					// A missing section leaves that AdsConfiguration field unset; present slot
					// values are turned into strings with ToString.
					if (dict.ContainsKey ("banner")) {
						Dictionary<string,object> banner = dict ["banner"] as Dictionary<string, object>;
						adsConfiguration.banner=new Banner();
						if(banner.ContainsKey("slot1")){
							adsConfiguration.banner.slot1=banner["slot1"].ToString();
						}
						if(banner.ContainsKey("slot2")){
							adsConfiguration.banner.slot2=banner["slot2"].ToString();
						}
					}
					if (dict.ContainsKey ("interstitial")) {
						Dictionary<string,object> interstitial = dict ["interstitial"] as Dictionary<string, object>;
						adsConfiguration.interstitial=new Interstitial();
						if(interstitial.ContainsKey("slot1")){
							adsConfiguration.interstitial.slot1=interstitial["slot1"].ToString();
						}
						if(interstitial.ContainsKey("slot2")){
							adsConfiguration.interstitial.slot2=interstitial["slot2"].ToString();
						}
					}
					if (dict.ContainsKey ("rewardedvideo")) {
						Dictionary<string,object> rewardedvideo = dict ["rewardedvideo"] as Dictionary<string, object>;
						adsConfiguration.rewardedvideo=new Rewardedvideo();
						if(rewardedvideo.ContainsKey("slot1")){
							adsConfiguration.rewardedvideo.slot1=rewardedvideo["slot1"].ToString();
						}
                    }
                    if (dict.ContainsKey("nativead"))
                    {
                        Dictionary<string, object> nativead = dict["nativead"] as Dictionary<string, object>;
                        adsConfiguration.nativead = new Nativead();
                        if (nativead.ContainsKey("slot1"))
                        {
                            adsConfiguration.nativead.slot1 = nativead["slot1"].ToString();
                        }
                        if (nativead.ContainsKey("slot2"))
                        {
                            adsConfiguration.nativead.slot2 = nativead["slot2"].ToString();
                        }
                    }
					AttachConfigurationData(adsConfiguration);
				}else{
			    	this.GetComponent<AdsManager>().enabled=true;
				}
		    }

		}
	}
}
