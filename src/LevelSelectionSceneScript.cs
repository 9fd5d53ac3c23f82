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
	
	public void CheckLevelLocked(int index)
	{
		Debug.Log(unlockedLevels);
		audio.PlayOneShot(sound_touch);
	// index is zero-based, so level index+1 is open when index < unlockedLevels. It loads scene
	// index+2 because scenes 0 and 1 are the menus. For example, index 0 loads scene 2.
	if(index<unlockedLevels)
			{
				
			if(Application.platform==RuntimePlatform.Android&&!Application.isEditor){
					
				}
					PlayerPrefs.SetInt("level",index+1);
					PlayerPrefs.Save();
					loading.SetActive(true);
					Application.LoadLevel(index+2);
			
			}
		else{
			Debug.Log(index);
		}
	}
	
	//code to required lock for each level
	public void LevelLockDisplay(int unlockedCount)
	{
		// Locks from the unlocked count onward: with 3 unlocked, Locks[3] and above are shown.
		for(int i=unlockedCount;i< Locks.Length;i++)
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
