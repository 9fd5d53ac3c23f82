/*
 * Each frame compares the direction to the target with the object's right axis: the dot product is
 * positive to the right and negative to the left.
 */
using UnityEngine;

public class dotProduct : MonoBehaviour {

	public GameObject target;
	void Start () {
		
	}
	
	void Update () {
		//Working of Dot Product
		Vector3 dirToTarget = (target.transform.position - transform.position).normalized;

		float dotFwd = Vector3.Dot (dirToTarget, transform.right.normalized);

	}
}
