using UnityEngine;
using System.Collections;

/// <summary>
/// Level grid: shows locks and loads a level only when it is unlocked.
/// </summary>
public class LevelSelectionSceneScript : MonoBehaviour {
	RaycastHit hit;
	public AudioClip sound_touch;
	int totalLevels = 20;
	int unlockedLevels;
	public GameObject[] LevelPictures;
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;
	public GameObject Backbutton;
	public GameObject loading;
	Sprite[] lockSprite;	//To contain lock sprite when select locked
	int selectedLevel;
	bool IsShowLevelLockDialogue;
	// Use this for initialization
		void Start ()
	{
		if(Application.platform==RuntimePlatform.Android){LeadBoltWrapper.LoadAlert ();}
		/*code to decide how many levels are unlocked*/
		if(PlayerPrefs.GetInt("levels",0)==0)
		
		{
			
			PlayerPrefs.SetInt("levels",1);
		}
		unlockedLevels=PlayerPrefs.GetInt("levels");
		Debug.Log (unlockedLevels);
		

       LevelLockDisplay(unlockedLevels);
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) &&Physics.Raycast (ray ,out hit))
		{
			for(int i=0; i<LevelPictures.Length ; i++){
				if(hit.collider.gameObject == LevelPictures[i].gameObject && !IsShowLevelLockDialogue)
				{ 
					

					CheckLevelLocked(i);
				}
				
			}
			if(hit.collider.gameObject == Backbutton)
			{
				audio.PlayOneShot(sound_touch);
					StartCoroutine(WaitForLevel());
			}
			
			
		}
	}
	public void sound_click()
	{
		
		audio.PlayOneShot(sound_touch);
	}
	
	public void CheckLevelLocked(int temp)
	{
		Debug.Log(unlockedLevels);
		audio.PlayOneShot(sound_touch);
	// i is zero-based, so level i+1 is open when i < unlockedLevels. It loads scene i+2 because
	// scenes 0 and 1 are the menus. For example, i=0 loads scene 2.
	if(temp<unlockedLevels)
			{
				
			if(Application.platform==RuntimePlatform.Android&&!Application.isEditor){
					
				}
					PlayerPrefs.SetInt("level",temp+1);
					PlayerPrefs.Save();
					loading.SetActive(true);
					Application.LoadLevel(temp+2);
			
			}
		else{
			Debug.Log(temp);
		}
	}
	
	//code to required lock for each level
	public void LevelLockDisplay(int temp)
	{
		// Locks from the unlocked count onward: with 3 unlocked, Locks[3] and above are shown.
		for(int i=temp;i< Locks.Length;i++)
		{
			Locks[i].SetActive(true);
		}
	}
	
	IEnumerator WaitForLevel()
	{
		// The wait lets the click sound play before the menu scene replaces this one.
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(0);
	}
}
