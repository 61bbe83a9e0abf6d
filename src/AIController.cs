using UnityEngine;

/// <summary>
/// While enable is on, the turret of this object fires every fireInterval seconds.
/// </summary>
public class AIController : MonoBehaviour
{
    public bool enable;
    public float fireInterval = 2;
    private float timer;

    void Update()
    {
        if (!enable)
        {
            return;
        }
        timer += Time.deltaTime;
        if (timer >= fireInterval)
        {
            timer = 0;
            GetComponent<TurretController>().fire();
        }
    }
}
