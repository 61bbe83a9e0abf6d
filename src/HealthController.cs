using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Health of an enemy or of the player. An enemy counts itself on the scorecard at start and its
/// death as a kill, and a BossExplosion on the same object shows when it dies.
/// </summary>
public class HealthController : MonoBehaviour
{
    public float health = 100;
    public bool noHit;

    void Start()
    {
        if (!GetComponent<PlayerEntity>())
        {
            Scorecard.GetInstance().TotalEnemies++;
        }
    }

    public void getHitWithDamage(float damage)
    {
        // No damage while noHit is set, nor after death.
        if (noHit || health <= 0)
        {
            return;
        }
        health -= damage;
        if (health <= 0 && !GetComponent<PlayerEntity>())
        {
            Scorecard.GetInstance().EnemiesKilled++;
            BossExplosion explosion = GetComponent<BossExplosion>();
            if (explosion)
            {
                explosion.Explode();
            }
        }
    }
}
