using UnityEngine;

public class MoneyMove : MonoBehaviour {
	public AudioClip cashsound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Remove()
	{
		// Only deactivates the object, so it can be shown again later.
		transform.gameObject.SetActive(false);
	}
	public void Soundplay()
	{
		audio.PlayOneShot(cashsound);
	}
}
