using UnityEngine;
using GoogleMobileAds.Api;     //enables to put admob scripts and functions in the code

public class AdmobScript : MonoBehaviour
{
    InterstitialAd interstitial;

    public bool showAd = false;

    void Awake()
    {
        this.RequestInterstitial(); //requesting an interstitial ad
    }

    void Start()
    {
        this.RequestInterstitial(); //requesting an interstitial ad
    }


    void Update()
    {
        // showAd stays true until an ad has loaded, so the show attempt repeats every frame until
        // one is ready.
        if (showAd)
        {
            this.showInterstitial();
        }
    }

    /// <summary>
    /// Only sets the flag; Update shows the ad once it has loaded.
    /// </summary>
    public void adsshow()
    {
        showAd = true;
    }

    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"; //interstitial ad unit id
        interstitial = new InterstitialAd(adUnitId);    //creates the interstitial

     
     
        interstitial = new InterstitialAd(adUnitId);

    
        AdRequest request = new AdRequest.Builder().Build();    //creates an ad request

        // Load the interstitial with the request.
        interstitial.LoadAd(request);   //loads the ad and does not show it
    }

    private void showInterstitial()
    {
        Debug.Log("I was here trying to show interstitial");
        if (interstitial.IsLoaded())    //if the interstitial has been loaded succesfully
        {
            Debug.Log("Interstitial was loaded");
            interstitial.Show();    //shows the interstitial
            // Starts loading the next ad right after showing, so a later adsshow call has one on
            // the way.
            this.RequestInterstitial();
            showAd = false;
        }
    }


}
