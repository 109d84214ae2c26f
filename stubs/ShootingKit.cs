// Stand-ins for the shooting kit that Hit_Body, Hit_Head, Hit_Normal and AS_RagdollReplace come
// from: the bullet, the part that a bullet hits, and the hit points of a character or object.
using UnityEngine;

public class AS_Bullet : MonoBehaviour
{
    public Vector3 pointShoot;
    public int Damage;
    public float HitForce;
}

public class AS_BulletHiter : MonoBehaviour
{
    public GameObject RootObject;
    public AudioSource HitSound;

    void Awake()
    {
        if (RootObject == null)
            RootObject = transform.root.gameObject;
    }

    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
    }

    // Plays the hit sound where the bullet struck.
    public void AddAudio(Vector3 point)
    {
        if (HitSound)
        {
            HitSound.transform.position = point;
            HitSound.enabled = true;
        }
    }
}

public class DamageManager : MonoBehaviour
{
    public int HP = 100;
    public GameObject DeathObject;

    public void ApplyDamage(int damage, Vector3 force, float distance, int suffix)
    {
        if (HP <= 0)
            return;
        HP -= damage;
        if (HP <= 0)
        {
            if (GetComponent<Animator>())
                GetComponent<Animator>().SetBool("Die", true);
            if (DeathObject)
                DeathObject.SetActive(true);
        }
    }
}
