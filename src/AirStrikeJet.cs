/*
 * Flies a jet straight at targetShip and, once within 300 units, triggers the ship's
 * AirCraftExplosion with the jet's Damage value, then removes the jet. Start collects the
 * explosion components and aims the jet on the horizontal plane, and Update moves it and starts
 * the strike.
 */
using UnityEngine;

public class AirStrikeJet : MonoBehaviour
{

    #region Attributes

    GameObject[] Ships;
    GameObject player;
    public GameObject targetShip;
    AirCraftExplosion[] StrikeEffect;

    private float speed = 70.0f;
    private float distanceThreshold = 300.0f;
    float AircraftDamage = 40.0f;

    #endregion

    public bool isCinematics;
    bool exploded = false;

    void Start()
	{
		player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);

        if (!isCinematics)
        {
            this.GetComponent<AudioSource>().Play();
        }
        else
        {
            // In cinematics the engine sound starts six seconds after spawn instead of at once.
            Invoke("PlayJetSound", 6.0f);
        }
		StrikeEffect = targetShip.GetComponentsInChildren<AirCraftExplosion>();

		transform.LookAt (new Vector3(targetShip.transform.position.x,transform.position.y,targetShip.transform.position.z));
	}

	void PlayJetSound()
	{
		this.GetComponent<AudioSource>().Play();
	}

	void Update()
	{
        if(targetShip)
        {
			transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.Self);

			float distance = Vector3.Distance(transform.position, targetShip.transform.position);

            if (distance <= distanceThreshold)
            {
				// Only the first component in StrikeEffect is activated: exploded turns true
				// during that pass, and every later pass and frame skips the call.
				foreach (AirCraftExplosion air_explosion in StrikeEffect)
				{
                    if(!exploded)
                    {
						air_explosion.activateExplosion(targetShip.GetComponent<HealthController>(),Damage);
						this.Invoke("disableAircraft", 10.0f);
                        exploded = true;
                    }
				}
				
			}
            this.Invoke("disableAircraft", 15.0f);
        }
    }

    public void disableAircraft()
    {
        if(this.gameObject)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Defaults to 40 and is the damage value that activateExplosion receives.
    /// </summary>
    public float Damage
    {
        get
        {
            return AircraftDamage;
        }
        set
        {
            AircraftDamage = value;
        }
    }
    
}
