/*
 * Keeps an inspector-edited list of external apps. Each entry is marked installed when Android's
 * package manager returns a launch intent for its appBundle, or when defaultHas is set. The check
 * runs at Start and again on every pause change, and other code reads the results through
 * _instance.
 */
using System;
using Malee;
using UnityEngine;

public class CheckExternalApps : MonoBehaviour {


	public static CheckExternalApps _instance;

	public enum appList {
		Facebook,Twitter,Instagram,Viber,Line,Invite,DefaultShare,VK,Youtube,Emma,PregnantEmma,Masha,Anna,Oscar,LadyDog,TalkingDog,Kimmy
	}

	[Serializable]
	public class ExternalApps
	{
		public appList appName;
		public string appBundle;
		public string appBundleIOS;
		public bool installed;
		public bool defaultHas;
		public bool disabledForIOS;
    }

	[Serializable]
	public class ExternalAppsFinal : ReorderableArray<ExternalApps>
	{  
	}

	[Reorderable]
	public ExternalAppsFinal extApps;

	/// <summary>
	/// Assigned in the constructor, _instance holds whichever instance was constructed last.
	/// </summary>
	public CheckExternalApps(){

		_instance = this;

	}

	void Start ()
    {

        // Passing false clears disabledForIOS on the Facebook and Twitter entries, overriding the
        // inspector values.
        SetUpForIOS(false);
        CheckInstalledApps ();

	}

    void SetUpForIOS(bool arg)
    {
        for (int i = 0; i < extApps.Length; i++)
        {

            if (extApps[i].appName == appList.Facebook)
                extApps[i].disabledForIOS = arg;

            if (extApps[i].appName == appList.Twitter)
                extApps[i].disabledForIOS = arg;

        }
    }


	void CheckInstalledApps(){

		for (int i = 0; i < extApps.Length; i++) {

			// The lookup uses appBundle, never appBundleIOS.
			if (IsAppInstalled (extApps [i].appBundle) || extApps [i].defaultHas) {

				extApps [i].installed = true;

			} else {

				extApps [i].installed = false;
			}
		}
	}

	public bool ifAppInstalled(appList arg){

		int k = 0;

		for (int i = 0; i < extApps.Length; i++) {

			if (extApps [i].appName == arg) {

				k = i;
				break;
			}
		}

		// If nothing matches, k stays 0 and the first entry's flag is returned, and an empty list
		// throws here. With duplicate names, the first match wins.
		if (extApps [k].installed) {

			return true;

		} else {

			return false;

		}
	}

    public bool ifAppDisabledForIOS(appList arg)
    {
        int k = 0;

        for (int i = 0; i < extApps.Length; i++)
        {
            if (extApps[i].appName == arg)
            {
                k = i;
                break;
            }
        }

        if (extApps[k].disabledForIOS)
        {
            return true;

        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// isPaused is ignored, so the list is rechecked on both pause and resume.
    /// </summary>
    void OnApplicationPause(bool isPaused) {
	
		CheckInstalledApps ();
	}

	public bool IsAppInstalled(string bundleID){
		Debug.Log (" ********LaunchOtherApp ");
		AndroidJavaObject launchIntent = null;
		try
		{
			AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject ca = up.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject packageManager = ca.Call<AndroidJavaObject> ("getPackageManager");
			launchIntent =  packageManager.Call<AndroidJavaObject> ("getLaunchIntentForPackage",bundleID);
		} catch (System.Exception e) {
			Debug.Log("exception"+e.Message);
		}

		if (launchIntent == null)
			return false;
		else
			return true;
	}

}
