// Stand-in for a weapon pack's launcher: fires a copy of its projectile prefab forward from where it
// stands, at most once per reload time.
using UnityEngine;

public class WeaponController : MonoBehaviour
{
    public GameObject projectile;
    public float projectileSpeed = 100;
    public float reloadTime = 1;
    float lastLaunch = float.NegativeInfinity;

    public void LaunchWeapon()
    {
        if (Time.time - lastLaunch < reloadTime) return;
        lastLaunch = Time.time;
        GameObject shot = Instantiate(projectile, transform.position, transform.rotation);
        shot.GetComponent<Rigidbody>().velocity = transform.forward * projectileSpeed;
    }
}
