/*
 * Fires the gun by raycast and tracks the loaded rounds and the reserve, and the property setters
 * copy both counts into UI texts. Shoot fires only with rounds loaded, no reload pending or
 * finishing, and more than RateOfFire seconds since the last shot. Update calls RechargeGun each
 * frame while the magazine is empty or a reload was requested through Reload. After RechargeSpeed
 * seconds, RechargeGun moves rounds from the reserve and tells GunAnimationsController that the
 * reload ended.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootController : MonoBehaviour {

	public static ShootController Instance;

	public ParticleSystem shootSmoke;
	public Animation boltAnim;

	
	public GunType gunType;
	public Transform bulletSparcPrefab;
	public Transform bulletBloodPrefab;
	public Transform shootFlame;

	public Text textCurrentCharges;
	public Text textMaxCharges;
	
	public float flameRand;

	float shootTimer;
	float rechargeTimer;

	int m_currenChargeCount;
	public int currenChargeCount{ 
		get{
			return m_currenChargeCount;
		}
		set{
			m_currenChargeCount = value;
			textCurrentCharges.text = value.ToString();
		}
	}	


	int m_maxCharges;
	public int maxCharges{ 
		get{
			return m_maxCharges;
		}
		set{
			m_maxCharges = value;
			textMaxCharges.text = value.ToString();
		}
	}	

	public bool isReloaded;
	
	Vector3 dirrection;
	RaycastHit hit;
	int layarMask;

	void Awake () {
		if(!Instance) Instance = this;
	}

	void OnDestroy (){
		if(Instance) Instance = null;
	}

	void Start () {		
		gunType = GetComponent<GunType>();
		isReloaded = true;
		textMaxCharges.text = "/" + maxCharges;
		textCurrentCharges.text = currenChargeCount.ToString();
		// Inverted in Shoot, this mask makes the raycast skip layer 13.
		layarMask = 1<<13;
	}
	
	public void Shoot(){
		if(currenChargeCount >0 && isReloaded && !GunAnimationsController.Instance.GetComponent<Animation>().IsPlaying("ReloadEnd")){
			if(shootTimer > gunType.RateOfFire){
				if( Random.value < flameRand){
					float scale = Random.Range(0.5f,0.6f);
					float zAngle = Random.Range(-10,10);
					shootFlame.transform.localScale = new Vector3(scale,scale,scale);
					shootFlame.transform.localRotation = Quaternion.Euler(new Vector3(270,270,zAngle));
					shootFlame.gameObject.SetActive(true);
				}
				shootSmoke.Play();
				ShellCreator.Instance.CreateShell();
				boltAnim.Play();
				SoundsController.Instance.ShootSound();
				GunMove.Instance.ShootAnim();
				// The ray starts 0.1 units above the gun, follows the forward direction set in
				// Update and has no distance limit.
				if (Physics.Raycast (transform.position + Vector3.up * 0.1f, dirrection, out hit, Mathf.Infinity,~layarMask)){			
					DmgToZombie dmg = hit.transform.GetComponent<DmgToZombie>();
					if(dmg){
						Instantiate(bulletBloodPrefab, hit.point, Quaternion.LookRotation(hit.normal));
						dmg.ApplyDamage();
						hit.rigidbody.AddForce(transform.TransformDirection(Vector3.forward) * 100);
					}
					else{
						Instantiate(bulletSparcPrefab, hit.point, Quaternion.LookRotation(hit.normal));
					}
				}			
				currenChargeCount --;
				textCurrentCharges.text = currenChargeCount.ToString();
				
				shootTimer = 0;
			}
		} 
	}

	void RechargeGun(){
		if(maxCharges > 0 && (currenChargeCount < gunType.NumberOfCharges)){
			SoundsController.Instance.ReloadSound();
			GunAnimationsController.Instance.ReloadBegan();
			// The reload sound and ReloadBegan run every frame of the recharge, while the timer
			// builds up toward RechargeSpeed.
			rechargeTimer += Time.deltaTime;
			if(rechargeTimer > gunType.RechargeSpeed ){
				// With a 30-round magazine and 10 loaded, a reserve of 50 drops to 30 and 30 are
				// loaded. A reserve of 15 fails this test, so 25 are loaded and the reserve goes
				// to 0.
				if(maxCharges - (gunType.NumberOfCharges - currenChargeCount) > 0){
					maxCharges -= gunType.NumberOfCharges- currenChargeCount;
					currenChargeCount = gunType.NumberOfCharges;
				}
				else{
					currenChargeCount += maxCharges;
					maxCharges = 0;
				}
				textCurrentCharges.text = currenChargeCount.ToString();
				GunAnimationsController.Instance.ReloadEnd();
				isReloaded = true;
				rechargeTimer = 0;
			}
		}
	}

	void Update () {
		dirrection = transform.TransformDirection(Vector3.forward) * 1000;
		shootTimer += Time.deltaTime;
		if(currenChargeCount <1){
			RechargeGun();
			
		}		
		else if(!isReloaded){
			RechargeGun();
		}		
		// Rewrites the reserve text each frame with a leading slash, replacing the bare number the
		// setter writes.
		textMaxCharges.text = "/" + maxCharges;
	}
	
	public void Reload(){
			if(maxCharges > 0 && currenChargeCount < gunType.NumberOfCharges) isReloaded = false;
		
	}
}
