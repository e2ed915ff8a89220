/*
 * Each frame, picks the gun's walk or idle animation from movement speed and sniping mode. Uses
 * two flags to track a reload so the clip on the separate gun Animation starts once per reload.
 * ShootController's recharge calls ReloadBegan and ReloadEnd.
 */
using UnityEngine;

public class GunAnimationsController : MonoBehaviour {

	public static GunAnimationsController Instance;

	bool isPlayngBegin;
	bool isPlayngEnd;
	public Animation gun;

	void Awake () {
		if(!Instance) Instance = this;
	}

	void OnDestroy (){
		if(Instance) Instance = null;
	}

	public void ReloadBegan(){
		// isPlayngBegin stays true until ReloadEnd, so the per-frame calls made during a recharge
		// start the clip only once.
		if( !GetComponent<Animation>().IsPlaying("GunReloadBegan") && !isPlayngBegin){
			gun.GetComponent<Animation>().Play("Reload");
			isPlayngBegin = true;
			isPlayngEnd = false;
		}
	}
	
	public void ReloadEnd () {
		if(!isPlayngEnd){
			isPlayngBegin = false;
			isPlayngEnd = true;
		}
	}

	void Update () {
		if(!GetComponent<Animation>().IsPlaying("GunReloadEnd") && !isPlayngBegin){

			if(!GetComponent<Animation>().IsPlaying("ReloadEnd")){

				if(MainGUIController.Instance.speed > 0.1f){
		
					if(!MainGUIController.Instance.snipe){
						GetComponent<Animation>()["GunForward"].speed = MainGUIController.Instance.speed*0.02f;
						GetComponent<Animation>().CrossFade("GunForward",0);
					}
					else{
						GetComponent<Animation>()["GunForwardSnipe"].speed = MainGUIController.Instance.speed*0.02f;
						GetComponent<Animation>().CrossFade("GunForwardSnipe",0);
					}
			
				}
				else{
					GetComponent<Animation>().CrossFade("GunIdle");
				}
			}
		}
	}
}
