/*
 * Hides the GameObject this component sits on whenever deactivate is called.
 */
using UnityEngine;

public class warning : MonoBehaviour {

    public warning()
    {

    }

    void Start()
    {
    }


    public void deactivate()
    {

        transform.gameObject.SetActive(false);
    }
}
