/*
 * Turns a bullet hit on this capsule into damage on the root's DamageManager, tagged with Suffix,
 * then plays hit audio and the base hit handling.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Body : AS_BulletHiter
{
    public int Suffix;
    public DamageManager damageManage;
    public float DamageMult = 1.0f;

    void Start()
    {
        if (damageManage == null)
        {
            damageManage = RootObject.GetComponent<DamageManager>();

        }
    }

    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        float distanceShoot = Vector3.Distance(bullet.pointShoot, hit.point);

        if (damageManage)
        {
            // The cast truncates the product: Damage 35 times 1.0 gives 35, and 35 times 1.5 gives
            // 52.
            int tmpDamage = (int)(bullet.Damage * DamageMult);
            damageManage.ApplyDamage(tmpDamage, bullet.transform.forward * bullet.HitForce, distanceShoot, Suffix);
        }
        AddAudio(hit.point);
        base.OnHit(hit, bullet);
    }
}
