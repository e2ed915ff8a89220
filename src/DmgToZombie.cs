using UnityEngine;

public class DmgToZombie : MonoBehaviour {

	public int HP;

	/// <summary>
	/// Each hit takes the gun's damage; the zombie is destroyed at 0 HP or below.
	/// </summary>
	public void ApplyDamage () {
		HP -= ShootController.Instance.gunType.Damage;
		if(HP <= 0) Destroy(gameObject);
	}
}
