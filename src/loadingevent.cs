/*
 * Loads the scene whose build index was saved in PlayerPrefs under "levelno".
 */
using UnityEngine;

public class loadingevent : MonoBehaviour {

    public loadingevent()
    {

    }

    public void levelload()
    {
        Application.LoadLevel(PlayerPrefs.GetInt("levelno"));
        
    }



}
