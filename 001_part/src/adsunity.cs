using UnityEngine;
using UnityEngine.Advertisements;

public class adsunity : MonoBehaviour
{

	// Use this for initialization
	void Awake ()
	{
		if (Advertisement.isSupported)
				{
					Advertisement.allowPrecache = true;
					Advertisement.Initialize("UNITY_ADS_GAME_ID", false);
				}
				ShowOptions options = new ShowOptions();
				// Pause the game while the ad shows; the result callback ignores how the ad ended.
				options.pause = true;
				
				options.resultCallback = result =>
				{
				};
				
				Advertisement.Show(null, options);

	}


	void Start ()
	{

	}

	void Update() {
	}
}
