/*
 * Shows the boss explosion by activating the Explosion object in Explode.
 */
using UnityEngine;

public class BossExplosion : MonoBehaviour
{
    public GameObject Explosion;

    void Start()
	{
	}
	
	void Update()
	{
	
	}

    public void Explode()
    {

        Explosion.SetActive(true);
    }
}
