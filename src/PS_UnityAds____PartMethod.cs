using UnityEngine;
using UnityEngine.Advertisements;

[PS_Maker_of_PartMethod("Ads")]
public class PS_UnityAds____PartMethod : PS_PartMethod
{
	#region GameObject-PS_HardCode
	public static PS_UnityAds____PartMethod My = null;
	
	void Awake()
	{
		Init_UnityAds();
		My = this;
	}
	#endregion
	
	public string ID_iOS = string.Empty;
	public string ID_Android = string.Empty;
	
	public override void AllCreated ()
	{

	}

	public void Init_UnityAds()
	{
		if (Advertisement.isInitialized == true)
			return;

		string gameId = string.Empty;
		#if UNITY_ANDROID
		gameId = ID_Android;
		#elif UNITY_IOS
		gameId = ID_iOS;
		#endif

		Advertisement.Initialize(gameId, false);

		
	}

	
}
