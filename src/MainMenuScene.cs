/*
 * Drives the main menu. Start restores timeScale to 1, which a finished level leaves at 0, loads
 * the ad networks, and on Android starts an analytics session and prepares a native exit dialog
 * through the Java bridge. Clicks are raycast from this object's camera to the Play, feedback,
 * more-apps and rate-dialog buttons, and isDisable blocks the first three while the rate dialog is
 * open.
 */
using UnityEngine;
public class MainMenuScene : MonoBehaviour
{
	public GameObject backGroundImage;
	public GameObject PlayButton;
	public GameObject FeedBack;
	public GameObject MoreApps;
	RaycastHit hit;
	public AudioClip Click;
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	public GameObject rateUsDialoge;
	public GameObject yes;
	public GameObject No;
	bool isDisable;
	// Use this for initialization
	void Start ()
	{

		Time.timeScale = 1;
		AdNetworkID_Android.LoadAdNetworks();
		AdNetworkID_Android.loadMainMenu();
		isDisable = false;
		if(Application.platform==RuntimePlatform.Android)
		{

			FlurryAgent.Instance.onStartSession(AdNetworkID_Android.FLURRY_ID);

			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity"); 
			
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");

		}
		ShowDailoge();
		
		
	}
	void ShowDailoge()
	{
		// Shows the rate dialog only when the counter raised by GameController.RateUS equals 2,
		// then resets it to 0, so two more returns from a level are needed before it shows again.
		if( PlayerPrefs.GetInt("rateus") > 1 && PlayerPrefs.GetInt("rateus") < 3)
		{
			rateUsDialoge.SetActive(true);
			PlayerPrefs.SetInt("rateus" , 0);
			isDisable = true;
		}
		else if(PlayerPrefs.GetInt("rateus") == 2)
		{
			PlayerPrefs.SetInt("rateus" , 0);
		}
	}

	void OnApplicationQuit(){

		FlurryAgent.Instance.logEvent("End Of Session");
				FlurryAgent.Instance.onEndSession();
				}
		
 	void LikeUS() 
	{
		Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}


	// Update is called once per frame
	void Update () 
	{
		// On Android the back key shows an ad and then the native exit dialog created in Start.
		if (Input.GetKeyDown(KeyCode.Escape) && Application.platform==RuntimePlatform.Android)
		{
			AdMob.showInterstitial();
				exitClassObject.Call ("ShowExitDialog");
		}
		Ray ray  = camera.ScreenPointToRay(Input.mousePosition);
		
		
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast (ray ,out hit)){
				if(hit.collider.gameObject == PlayButton && !isDisable)
				{
					audio.PlayOneShot(Click);
					
					Application.LoadLevel(1);
					
				}
				if(hit.collider.gameObject == FeedBack && !isDisable)
				{
					audio.PlayOneShot(Click);
					AndroidJavaClass emailClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity"); 
	
					AndroidJavaObject emailObject = emailClass.CallStatic<AndroidJavaObject> ("instance");
					
					// Passes four AdNetworkID_Android constants, in this order, to the native
					// email activity's sendEmail method.
					emailObject.Call("sendEmail" ,new object[4] {AdNetworkID_Android.EMAIL_SUBJECT , AdNetworkID_Android.PACKAGE_NAME , AdNetworkID_Android.EMAIL_VERSION , AdNetworkID_Android.EMAIL_ID} );

						}
				if(hit.collider.gameObject == MoreApps && !isDisable)
				{
					audio.PlayOneShot(Click);
					Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
				}
				if(hit.collider.gameObject == yes)
				{
					rateUsDialoge.SetActive(false);
					audio.PlayOneShot(Click);
					LikeUS();
					// Storing 3 puts the counter outside the range that both ShowDailoge and
					// RateUS act on, so the dialog does not come back after rating.
					PlayerPrefs.SetInt("rateus" , 3);
					isDisable = false;
				}
				if(hit.collider.gameObject == No)
				{
					// Declining only closes the dialog; the counter was already reset to 0, so the
					// dialog can show again later.
					rateUsDialoge.SetActive(false);
					audio.PlayOneShot(Click);
					isDisable = false;
				}
				
				
			}
		}
		
	}
}
