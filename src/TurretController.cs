using UnityEngine;

public class TurretController : MonoBehaviour
{
    public float damage = 10;

    /// <summary>
    /// One shot at the player: the turret faces it and the player takes damage.
    /// </summary>
    public void fire()
    {
        PlayerEntity player = FindObjectOfType<PlayerEntity>();
        transform.LookAt(player.transform.position);
        player.GetComponent<HealthController>().getHitWithDamage(damage);
    }
}
