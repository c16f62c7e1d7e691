/*
 * Chooses store URLs for rating, more-games and related buttons from an inspector-selected store,
 * then replaces them with App Store URLs when running on iPhone. The results go into static fields
 * that other code can read without a reference to this component. Awake and Start run the same
 * selection, so the static links are set from Awake onward.
 */
using UnityEngine;
public class links : MonoBehaviour {

	/// <summary>
	/// With only two enum values, any setting other than android takes the amazon branch.
	/// </summary>
	public enum game_for {android,amazon}; public game_for plate_form;
	public static string rate_us_link = string.Empty;
	public static string more_games_link = string.Empty;
	private string android_app_link = "https://play.google.com/store/apps/details?id=com.example.game";
	private string android_more_games = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public string ios_rate_app = "YOUR_IOS_APP_ID";
	public string ios_more_app = "YOUR_IOS_APP_ID";
	private string amazon_app_link = "amzn://apps/android?p=com.example.game";
	private string amazon_more_games = "amzn://apps/android?p=com.example.game&showAll=1";
	
	public static string more_games_link1 = "https://play.google.com/store/apps/developer?id=Example+Studio";
	
	public static string privacy_link = "http://privacy.example/";
	public static string fb_link = "https://www.facebook.com/ExampleStudioPage";
	
	void Awake()
	{
		if (plate_form == game_for.android)
		{
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
			more_games_link1 = android_more_games;
		}
		else
		{
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
			more_games_link1 = amazon_more_games;
		}
		
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			rate_us_link = "itms-apps://itunes.apple.com/app/id" + ios_rate_app;
			more_games_link = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
			more_games_link1 = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
		}
	}

	void Start()
	{
		if (plate_form == game_for.android)
		{
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
		}
		else
		{
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}
		
		// Unlike Awake, the branches above leave more_games_link1 unchanged; only this iPhone case
		// reassigns it.
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			rate_us_link = "itms-apps://itunes.apple.com/app/id" + ios_rate_app;
			more_games_link = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
			more_games_link1 = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
		}
	}
}
