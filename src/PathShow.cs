/*
 * Draws editor gizmo lines that link the object's descendants in hierarchy order.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

	public Transform[] AllPaths;
	public Color Cgizmoz = Color.red;

	void OnDrawGizmos()
	{
		AllPaths = transform.GetComponentsInChildren<Transform>();

		for(int i=0;i<AllPaths.Length;i++){
			// Index 0 is the root itself, so lines start at the first child: root, A, B gives only
			// A–B.
			if (i > 1 && AllPaths[i] != transform) {
				int previ = i - 1;
				Gizmos.color = Cgizmoz;		
				Gizmos.DrawLine (AllPaths [previ].position, AllPaths [i].position);
			}
		}
			
	}
}
