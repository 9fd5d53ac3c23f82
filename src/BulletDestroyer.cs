/*
 * Destroys its game object about two seconds after its first Update, scheduling AutoDestruct only
 * once.
 */
using UnityEngine;

public class BulletDestroyer : MonoBehaviour {

    void Update()
    {
        if (!IsInvoking("AutoDestruct"))
        {
            Invoke("AutoDestruct", 2f);
        }
    }
    void AutoDestruct()
    {
        Destroy(gameObject);
    }
        


}
