/*
 * Tracks contacts against the parts of this object tagged Collider. Enter sets isCollideEnter and
 * exit clears it. On each stay frame, isTouchingCollider is recomputed, and isCollided latches
 * true on the first touching frame and resets once touching stops. Every entering contact is
 * logged by name and tag.
 */
using UnityEngine;


public class CollisionDetection : MonoBehaviour {
		private bool isCollided;
		private bool  isCollideEnter;
		private bool isTouchingCollider;
		
		public CollisionDetection(){}
		
		void Start(){
			
		}
		
		void Update(){
	
	}
		
void OnCollisionEnter(Collision collision) {
		
		for (int i = 0; i < collision.contacts.Length; i++) {
				ContactPoint contact = collision.contacts[i];
			Debug.Log(contact.thisCollider.name + "     " +contact.thisCollider.tag + "     " + contact.otherCollider.name + "    "+ contact.otherCollider.tag); 
				if(contact.thisCollider.tag == "Collider"){
						GameObject gameSchedular = GameObject.FindGameObjectWithTag ("GamePlay");
						isCollideEnter = true;
						break;
			}}
	}
		
		void OnCollisionExit(Collision collision) {
		 isCollideEnter = false;
		 Debug.Log("Exit Stay");

	}
		
		void  OnCollisionStay( Collision   collision  ){
		// A match sets true and stops the loop, and a non-match sets false and moves on. The
		// result is true if any contact matches and false if none do; with no contacts it keeps
		// the previous value.
		for (int i = 0; i < collision.contacts.Length; i++) {
				ContactPoint contact = collision.contacts[i];
					
					if(contact.thisCollider.tag == "Collider"){
						this.isTouchingCollider = true;
						break;
					}
			this.isTouchingCollider = false;
				}
		if(this.isTouchingCollider && !this.isCollided){
			GameObject gameSchedular = GameObject.FindGameObjectWithTag ("GamePlay");
			this.isCollided = true;
			}
		else if (!this.isTouchingCollider){
				this.isCollided = false;
}
}
}
