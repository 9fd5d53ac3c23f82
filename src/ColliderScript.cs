using UnityEngine;

public class ColliderScript : MonoBehaviour{

	
	public ColliderScript(){}
	
	void  Start (){
	
	}
	
	// Update is called once per frame
	void  Update (){}
	

	void  OnCollisionEnter (Collision collision ){
		
			
	}
}
