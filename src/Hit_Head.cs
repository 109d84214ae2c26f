/*
 * Turns a bullet hit on this capsule into scaled damage on the root's DamageManager, then plays
 * hit audio and the base hit handling.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Head : AS_BulletHiter
{
    public DamageManager damageManage;
    public int Suffix = 2;
    /// <summary>
    /// Triples the bullet's damage, so a 35-damage bullet deals 105, and the hit is reported with
    /// part code Suffix 2.
    /// </summary>
    public float DamageMult = 3.0f;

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
            int tmpDamage = (int)(bullet.Damage * DamageMult);
            damageManage.ApplyDamage(tmpDamage, bullet.transform.forward * bullet.HitForce, distanceShoot, Suffix);
        }
        AddAudio(hit.point);
        base.OnHit(hit, bullet);
    }
}
