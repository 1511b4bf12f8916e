using UnityEngine;
using UnityEngine.Advertisements;

public class adsunity : MonoBehaviour
{
	// Kept until Update shows the ad, once one is ready.
	ShowOptions options;

	// Use this for initialization
	void Awake ()
	{
		if (Advertisement.isSupported)
				{
					Advertisement.allowPrecache = true;
					Advertisement.Initialize("UNITY_ADS_GAME_ID", false);
				}
				options = new ShowOptions();
				// Pause the game while the ad shows; the result callback ignores how the ad ended.
				options.pause = true;
				
				options.resultCallback = result =>
				{
				};

	}


	void Start ()
	{

	}

	void Update() {
		if (options != null && Advertisement.isReady()) {
			Advertisement.Show(null, options);
			options = null;
		}
	}
}
