/*
 * Keeps one shared set of app settings: brand choices plus string identifiers such as the package
 * name, bundle version, and analytics, ad and in-app keys. Static getters read, and instance
 * setters write, the same cached object. The private Instance property loads that object from
 * Resources the first time it is used. If no matching asset loads, it creates a new in-memory
 * object that keeps the field defaults. Each setter then calls DirtyEditor.
 */
using UnityEngine;

public class MASHSettings : ScriptableObject 
{
	/// <summary>
	/// Instance passes this bare name to Resources.Load with no folder or extension, so the asset
	/// must sit directly under a Resources folder under this name.
	/// </summary>
	const string cbSettingsAssetName = "MASH Ids";
	const string cbSettingsPath = "MASHAdsEditorUI/Resources";
	const string cbSettingsAssetExtension = ".asset";

	/// <summary>
	/// Holds the shared settings after the first access. It stays null until then, and every getter
	/// and setter reaches it only through the Instance property.
	/// </summary>
	private static MASHSettings instance;

	[SerializeField] public Brand APPLICATION_UPLOAD_BRAND_ANDROID;
	[SerializeField] public Brand APPLICATION_UPLOAD_BRAND_IOS;
	/// <summary>
	/// Each string defaults to its own field name, so the in-memory fallback returns these names as
	/// values. For example, getNAME() returns "NAME" and getANDROID_PACKAGE() returns
	/// "ANDROID_PACKAGE".
	/// </summary>
	[SerializeField] public string ANDROID_PACKAGE = "ANDROID_PACKAGE";
	[SerializeField] public string NAME = "NAME";
	[SerializeField] public string BUNDLE_VERSION = "BUNDLE_VERSION";
	[SerializeField] public string FLURRY_API_ANDROID = "FLURRY_API_ANDROID";
	[SerializeField] public string UNITY_ADS_ANDROID = "UNITY_ADS_ANDROID";
	[SerializeField] public string UNITY_PROJECT_ID_ANDROID = "UNITY_PROJECT_ID_ANDROID";
	[SerializeField] public string AD_UNIT_ID_ANDROID = "AD_UNIT_ID_ANDROID";
	[SerializeField] public string AD_UNIT_ID_INTERSTETIAL_ANDROID = "AD_UNIT_ID_INTERSTETIAL_ANDROID";
	[SerializeField] public string ANDROID_INAPP_KEY = "ANDROID_INAPP_KEY";
	[SerializeField] public string IOS_APP_ID = "IOS_APP_ID";
	[SerializeField] public string FLURRY_API_IOS = "FLURRY_API_IOS";
	[SerializeField] public string UNITY_ADS_IOS = "UNITY_ADS_IOS";
	[SerializeField] public string AD_UNIT_ID_IOS = "AD_UNIT_ID_IOS";
	[SerializeField] public string AD_UNIT_ID_INTERSTETIAL_IOS = "AD_UNIT_ID_INTERSTETIAL_IOS";
	[SerializeField] public string UNITY_PROJECT_ID_IOS = "UNITY_PROJECT_ID_IOS";
	[SerializeField] public string GOOGLE_ANALYTICS_TRACKER_ID_IOS = "GOOGLE_ANALYTICS_TRACKER_ID_IOS";
	[SerializeField] public string GOOGLE_ANALYTICS_TRACKER_ID_ANDROID = "GOOGLE_ANALYTICS_TRACKER_ID_ANDROID";

	[SerializeField] public string RATE_US_WP8_URL = "RATE_US_WP8_URL";

	private static MASHSettings Instance
	{
		get
		{
			// The load runs only while the cache is empty, so one load or creation serves all
			// later getters and setters.
			if (instance == null)
			{
				// The as cast gives null both when nothing loads and when the loaded object is not
				// a MASHSettings. Either case falls through to creating a fresh object.
				instance = Resources.Load(cbSettingsAssetName) as MASHSettings;
				if (instance == null)
				{
					// This object exists only in memory. No later load replaces it, because the
					// cache is no longer null.
					instance = CreateInstance<MASHSettings>();
				}
			}
			return instance;
		}
	}



	/// <summary>
	/// Setters are instance methods but write to the shared Instance, not to this. Calling one on
	/// any other MASHSettings changes the cached settings and leaves the receiver's own field as it
	/// was.
	/// </summary>
	public void SetAPPLICATION_UPLOAD_BRAND_ANDROID(Brand br)
	{
		Instance.APPLICATION_UPLOAD_BRAND_ANDROID = br;
		DirtyEditor();
	}

	/// <summary>
	/// Getters are static, so callers need no reference. The first getter or setter call triggers
	/// the load in Instance.
	/// </summary>
	public static Brand getAPPLICATION_UPLOAD_BRAND_ANDROID()
	{
		return Instance.APPLICATION_UPLOAD_BRAND_ANDROID;
	}

	public void SetAPPLICATION_UPLOAD_BRAND_IOS(Brand br)
	{
		Instance.APPLICATION_UPLOAD_BRAND_IOS = br;
		DirtyEditor();
	}

	public static Brand getAPPLICATION_UPLOAD_BRAND_IOS()
	{
		return Instance.APPLICATION_UPLOAD_BRAND_IOS;
	}

	public void SetANDROID_PACKAGE(string id)
	{
		Instance.ANDROID_PACKAGE = id;
		DirtyEditor();
	}

	public static string getANDROID_PACKAGE()
	{
		return Instance.ANDROID_PACKAGE;
	}

	public void SetNAME(string id)
	{
		Instance.NAME = id;
		DirtyEditor();
	}

	public static string getNAME()
	{
		return Instance.NAME;
	}

	public void SetBUNDLE_VERSION(string id)
	{
		Instance.BUNDLE_VERSION = id;
		DirtyEditor();
	}

	public static string getBUNDLE_VERSION()
	{
		return Instance.BUNDLE_VERSION;
	}

	public void SetFLURRY_API_ANDROID(string id)
	{
		Instance.FLURRY_API_ANDROID = id;
		DirtyEditor();
	}

	public static string getFLURRY_API_ANDROID()
	{
		return Instance.FLURRY_API_ANDROID;
	}

	public void SetUNITY_ADS_ANDROID(string id)
	{
		Instance.UNITY_ADS_ANDROID = id;
		DirtyEditor();
	}

	/// <summary>
	/// Setters and getters are not paired in order here. Each field still has exactly one of each,
	/// and all of them read or write the same shared object.
	/// </summary>
	public void SetUNITY_PROJECT_ID_ANDROID(string id)
	{
		Instance.UNITY_PROJECT_ID_ANDROID = id;
		DirtyEditor();
	}

	public void SetUNITY_PROJECT_ID_IOS(string id)
	{
		Instance.UNITY_PROJECT_ID_IOS = id;
		DirtyEditor();
	}

	public static string getUNITY_PROJECT_ID_ANDROID()
	{
		return Instance.UNITY_PROJECT_ID_ANDROID;
	}

	public void SetGOOGLE_ANALYTICS_TRACKER_ID_IOS(string id)
	{
		Instance.GOOGLE_ANALYTICS_TRACKER_ID_IOS = id;
		DirtyEditor();
	}

	public static string getGOOGLE_ANALYTICS_TRACKER_ID_IOS()
	{
		return Instance.GOOGLE_ANALYTICS_TRACKER_ID_IOS;
	}

	public void SetGOOGLE_ANALYTICS_TRACKER_ID_ANDROID(string id)
	{
		Instance.GOOGLE_ANALYTICS_TRACKER_ID_ANDROID = id;
		DirtyEditor();
	}

	public static string getGOOGLE_ANALYTICS_TRACKER_ID_ANDROID()
	{
		return Instance.GOOGLE_ANALYTICS_TRACKER_ID_ANDROID;
	}

	public static string getUNITY_PROJECT_ID_IOS()
	{
		return Instance.UNITY_PROJECT_ID_IOS;
	}

	public static string getUNITY_ADS_ANDROID()
	{
		return Instance.UNITY_ADS_ANDROID;
	}

	public void SetAD_UNIT_ID_ANDROID(string id)
	{
		Instance.AD_UNIT_ID_ANDROID = id;
		DirtyEditor();
	}

	public static string getAD_UNIT_ID_ANDROID()
	{
		return Instance.AD_UNIT_ID_ANDROID;
	}

	public void SetANDROID_INAPP_KEY(string id)
	{
		Instance.ANDROID_INAPP_KEY = id;
		DirtyEditor();
	}

	public static string getANDROID_INAPP_KEY()
	{
		return Instance.ANDROID_INAPP_KEY;
	}

	public void SetAD_UNIT_ID_INTERSTETIAL_ANDROID(string id)
	{
		Instance.AD_UNIT_ID_INTERSTETIAL_ANDROID = id;
		DirtyEditor();
	}

	public static string getAD_UNIT_ID_INTERSTETIAL_ANDROID()
	{
		return Instance.AD_UNIT_ID_INTERSTETIAL_ANDROID;
	}

	public void SetIOS_APP_ID(string id)
	{
		Instance.IOS_APP_ID = id;
		DirtyEditor();
	}

	public static string getIOS_APP_ID()
	{
		return Instance.IOS_APP_ID;
	}

	public void SetFLURRY_API_IOS(string id)
	{
		Instance.FLURRY_API_IOS = id;
		DirtyEditor();
	}

	public static string getFLURRY_API_IOS()
	{
		return Instance.FLURRY_API_IOS;
	}


	public void SetUNITY_ADS_IOS(string id)
	{
		Instance.UNITY_ADS_IOS = id;
		DirtyEditor();
	}

	public static string getUNITY_ADS_IOS()
	{
		return Instance.UNITY_ADS_IOS;
	}


	public void SetAD_UNIT_ID_IOS(string id)
	{
		Instance.AD_UNIT_ID_IOS = id;
		DirtyEditor();
	}

	public static string getAD_UNIT_ID_IOS()
	{
		return Instance.AD_UNIT_ID_IOS;
	}

	public void SetAD_UNIT_ID_INTERSTETIAL_IOS(string id)
	{
		Instance.AD_UNIT_ID_INTERSTETIAL_IOS = id;
		DirtyEditor();
	}

	public static string getAD_UNIT_ID_INTERSTETIAL_IOS()
	{
		return Instance.AD_UNIT_ID_INTERSTETIAL_IOS;
	}

	public void SetRATE_US_WP8_URL(string id)
	{
		Instance.RATE_US_WP8_URL = id;
		DirtyEditor();
	}

	public static string getRATE_US_WP8_URL()
	{
		return Instance.RATE_US_WP8_URL;
	}

	/// <summary>
	/// Every setter calls this after its assignment. It takes no arguments and has an empty body.
	/// </summary>
	private static void DirtyEditor()
	{
	}
}
