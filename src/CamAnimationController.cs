/*
 * Each frame, plays the camera's walk or idle animation based on movement speed. Applies enemy
 * hits to the player's HP with a matching camera animation, and keeps the first instance as a
 * static reference.
 */
using UnityEngine;

public class CamAnimationController : MonoBehaviour {

	public static CamAnimationController Instance;

	void Awake () {
		if(!Instance) Instance = this;
	}
	
	void OnDestroy (){
		if(Instance) Instance = null;
	}
	
	void Update () {
		// A running attack clip blocks the walk clip, so the hit animation finishes before walking
		// resumes.
		if(MainGUIController.Instance.speed > 0.1f && !GetComponent<Animation>().IsPlaying("CamAttack1") && !GetComponent<Animation>().IsPlaying("CamAttack2")){
			GetComponent<Animation>()["CamWalk"].speed = MainGUIController.Instance.speed*0.02f;
			GetComponent<Animation>().CrossFade("CamWalk");
		}
		else{
			GetComponent<Animation>().CrossFade("CamIdle");
		}
	}

	public void PlayerDamage (int damage, string damageType){
		switch(damageType){
			
		// A damage type other than "1" or "2" changes neither the HP nor the animation.
		case "1":
			CharacterMainCotroll.Instance.playerHP -= damage;
			GetComponent<Animation>().Play("CamAttack1");
		break;
			
		case "2":
				CharacterMainCotroll.Instance.playerHP -= damage;
				GetComponent<Animation>().Play("CamAttack2");
				break;
		}
	}
}
