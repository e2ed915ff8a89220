/*
 * Exposes a gun's inspector stats through read-only properties. RateOfFire turns shots per minute
 * into seconds between shots, so 600 gives 0.1.
 */
using UnityEngine;

public class GunType : MonoBehaviour {

	
	public int damage;
	public int Damage {
		get{ return damage;}
	}

	public int effectiveRange;
	public int EffectiveRange
	{
		get{ return effectiveRange;}
	}

	public float rateOfFire;
	public  float RateOfFire{
		get{ return 1/(rateOfFire/60);}
	}

	public int numberOfCharges;
	public int NumberOfCharges
	{
		get{ return numberOfCharges;}
	}

	public float rechargeSpeed;
	public float RechargeSpeed
	{
		get{ return rechargeSpeed;}
	}
	
	public float recoil;
	public float Recoil
	{
		get{ return recoil;}
	}
}
