using UnityEngine;


public class CollisionDetection : MonoBehaviour {
		private bool isCollided;
		private bool  isCollideEnter;
		private bool tag;
		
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
		for (int i = 0; i < collision.contacts.Length; i++) {
				ContactPoint contact = collision.contacts[i];
					
					if(contact.thisCollider.tag == "Collider"){
						this.tag = true;
						break;
					}
			this.tag = false;
				}
		if(this.tag && !this.isCollided){
			GameObject gameSchedular = GameObject.FindGameObjectWithTag ("GamePlay");
			this.isCollided = true;
			}
		else if (!this.tag){
				this.isCollided = false;
}
}
}
