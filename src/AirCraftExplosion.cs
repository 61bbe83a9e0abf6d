/*
 * Delays and applies one explosion hit: activateExplosion stores the target and damage,
 * enableExplosion shows the effect one second later and deals the damage, and disableExplosion
 * hides it at four seconds.
 */
using UnityEngine;

public class AirCraftExplosion : MonoBehaviour
{

    public GameObject explosionPrefab;
    private bool damaged;
    private HealthController hc;
    private float damage1;

    void Start()
    {

    }

    void Update()
    {

    }

    public void activateExplosion(HealthController hcEnemy , float damage)
    {
        // The damaged flag stays set until disableExplosion runs, so repeat calls within those
        // four seconds are ignored.
        if (!explosionPrefab.activeInHierarchy && !damaged)
        {
            damaged = true;
            hc = hcEnemy;
            damage1 = damage;
            this.Invoke("enableExplosion", 1.0f);
            this.Invoke("disableExplosion", 4.0f);
        }
    }
    public void enableExplosion()
    {
        explosionPrefab.SetActive(true);
        if (hc != null)
        {
            hc.getHitWithDamage(damage1);
        }
    }
    public void disableExplosion()
    {
        damaged = false;
        explosionPrefab.SetActive(false);
    }

}
