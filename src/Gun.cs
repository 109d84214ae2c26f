/*
 * Handles firing for each sniper. While zoomed, a fresh press of the fire button casts a ray 1000
 * units forward; when the ray meets an AS_BulletHiter, the gun passes it a temporary AS_Bullet
 * carrying the gun's position and damage. A hit on the floor-tagged target, or on the last
 * Criminal, is a kill shot that places the love marker and starts the bullet camera. A hit on any
 * other animated person fails the mission by that person's name, and every other outcome enables
 * the level's AI. The static counters are shared by all guns and reset by each gun's Start.
 */
using UnityEngine;
using ControlFreak2;

/// <summary>
/// On each gun: fires at a press of the fire button while zoomed, hands the hit to the kit, counts
/// headshots, sends the bullet camera after the kill shot, fails the mission for an innocent and
/// starts the panic on any other shot; hides the gun and shows the scope while zoomed in.
/// </summary>
public class Gun : MonoBehaviour
{
    public bool Zooming;
    public bool HideGunWhileZooming;
    public bool ButtonFalseFlag;
    public float ZoomCrosshairSize;
    public static int HeadshotCounter;
    public static int KillShot;
    public static string InnocentName;

    public GameObject FireButton;
    public GameObject MyScope;
    public GameObject BulletFollow;
    public float ReloadTime = 1.5f;
    public int Damage = 50;

    void Start()
    {
        ButtonFalseFlag = true;
        HeadshotCounter = 0;
        KillShot = 0;
        InnocentName = string.Empty;
    }

    void Update()
    {
        GetComponent<Renderer>().enabled = !HideGunWhileZooming;
        if (HideGunWhileZooming)
        {
            // Grows 4 units a second toward 1, so starting from scale 0 the scope reaches full
            // size after 0.25 seconds.
            ZoomCrosshairSize = Mathf.MoveTowards(ZoomCrosshairSize, 1, Time.deltaTime * 4);
            MyScope.transform.localScale = new Vector3(ZoomCrosshairSize, ZoomCrosshairSize, ZoomCrosshairSize);
        }
        if (Zooming && ButtonFalseFlag && FireButton.GetComponent<TouchButton>().JustPressed())
        {
            Fire();
        }
    }

    void Fire()
    {
        // Further shots are blocked until Reload runs ReloadTime seconds later. The fire button is
        // hidden here, and this script does not show it again.
        ButtonFalseFlag = false;
        FireButton.SetActive(false);
        Invoke("Reload", ReloadTime);

        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, 1000) && hit.collider.GetComponent<AS_BulletHiter>())
        {
            AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
            AS_Bullet bullet = new GameObject("Bullet").AddComponent<AS_Bullet>();
            bullet.transform.position = transform.position;
            bullet.transform.eulerAngles = transform.eulerAngles;
            bullet.pointShoot = transform.position;
            bullet.Damage = Damage;
            hiter.OnHit(hit, bullet);
            Destroy(bullet.gameObject);
            if (hiter is Hit_Head)
            {
                HeadshotCounter++;
            }

            GameObject body = hiter.RootObject;
            if (body.tag == "floor" || (body.tag == "Criminal" && GameObject.Find("Scripts").GetComponent<EnemyCounter>().TotalEnemies == 1))
            {
                KillShot = 1;
                GameObject.FindGameObjectWithTag("love").transform.position = hit.point;
                BulletFollow.SetActive(true);
                // Returning here keeps the level AI off after a kill shot.
                return;
            }
            if (body.GetComponent<Animator>() && body.tag != "Criminal")
            {
                InnocentName = body.name;
                GameObject.Find("Scripts").GetComponent<GameStat>().InnocentFail1();
            }
        }
        GameObject.Find("Levels").GetComponent<LevelAIScript>().enabled = true;
    }

    void Reload()
    {
        ButtonFalseFlag = true;
    }
}
