/*
 * Drives an enemy helicopter's attack run as one coroutine: it polls once a second until the
 * player is within FlightActivateThreshold, climbs to 10 to 20 units above the player while
 * tilting forward, then loops turn, fire and dash passes while its health is above 0. Update spins
 * the rotor independently, and Fire asks every turret to shoot unless StopFiring has been called.
 */
using UnityEngine;
using System.Collections;

public class EnemyHeli : MonoBehaviour
{
    public float FlightActivateThreshold;
    private PlayerEntity _Player;
    public Transform Rotor;
    public TurretController[] _Turrets;
    private float altitude;
    public float LiftSpeed=10f;
    private Transform heliParent;
    private bool Firing = true;
    private bool LookAtPlayer;
    // Use this for initialization
    void Start()
    {
        _Player = FindObjectOfType<PlayerEntity>();

        heliParent = Rotor.parent;

        // Chosen once per helicopter, so each keeps its own height above the player.
        altitude = Random.Range(10f, 20f);

        StartCoroutine("FlightBehavior");
    }

    IEnumerator FlightBehavior()
    {
        while (Vector3.Distance(this.transform.position, _Player.transform.position)  >FlightActivateThreshold)
        {
            Debug.Log("Distance" + Vector3.Distance(this.transform.position, _Player.transform.position));
            yield return new WaitForSeconds(1);
        }

        Quaternion neutralRotation = heliParent.localRotation;
        // Tilt poses are the starting local pitch plus or minus 10 degrees.
        Quaternion forwardRotation = Quaternion.Euler(neutralRotation.eulerAngles.x-10,neutralRotation.eulerAngles.y,neutralRotation.eulerAngles.z);
        Quaternion backwardRotation = Quaternion.Euler(neutralRotation.eulerAngles.x+10, neutralRotation.eulerAngles.y, neutralRotation.eulerAngles.z);

        while (this.transform.position.y< _Player.transform.position.y+altitude)
        {
            this.transform.Translate(Vector3.up* LiftSpeed * Time.deltaTime);
            // Using Time.deltaTime as the blend factor eases the tilt a small share toward its
            // target each frame rather than over a fixed time.
            heliParent.localRotation = Quaternion.Lerp(heliParent.localRotation, forwardRotation, Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }

        // Health is checked only between passes, so a pass already under way runs to its end.
        while (this.GetComponent<HealthController>().health>0)
        {
            float timer = 5f;
            // The player's position is flattened to the heli's height so the turn only changes
            // heading.
            Quaternion targetRotation = Quaternion.LookRotation(new Vector3(_Player.transform.position.x, this.transform.position.y, _Player.transform.position.z) - transform.position, Vector3.up);
            Quaternion initialRotation = transform.rotation;
            while (timer >0)
            {
                timer -= Time.deltaTime;
                transform.rotation = Quaternion.Lerp(initialRotation, targetRotation, (5f - timer) / 5);
                heliParent.localRotation = Quaternion.Lerp(heliParent.localRotation, neutralRotation, Time.deltaTime);
                yield return new WaitForEndOfFrame();
            }
            Invoke("Fire", Random.Range(0, 3f));
            // Random.Range with int arguments excludes the maximum, so this wait is 3, 4 or 5
            // seconds.
            yield return new WaitForSeconds(Random.Range(3, 6));
            Invoke("Fire", Random.Range(2f, 3f));
            timer = 10;
            while (timer > 0)
            {
                heliParent.localRotation = Quaternion.Lerp(heliParent.localRotation, forwardRotation, Time.deltaTime);
                timer -= Time.deltaTime;
                // transform.forward applied in world space moves the heli 100 units per second
                // along its current heading for ten seconds.
                transform.Translate(transform.forward * 100 * Time.deltaTime, Space.World);
                yield return new WaitForEndOfFrame();
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        Rotor.Rotate(720 * Vector3.forward * Time.deltaTime, Space.Self);
    }

    void StopFiring()
    {
        Firing = false;
    }

    private void Fire()
    {
        if (!Firing)
        {
            return;
        }
        foreach (TurretController tc in _Turrets)
        {
            tc.fire();
        }
    }
}
