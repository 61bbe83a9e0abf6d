/*
 * Drops a bomb from its spawn height to a target height, then swaps the mesh for a particle blast:
 * dropBomb resets the visuals and starts drop, drop calls playExplosion on arrival, and
 * recycleBomb hands the object to Recycle 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeBomb : MonoBehaviour
{

	#region Constants

	private const float RECYCLE_TIME = 1.5f;

	#endregion

	#region Attributes

	public ParticleEmitter particles;

	private float playerY;
	private float diff;
	private float speed = 30.0f;

	#endregion

	void Start ()
	{
		
	}
	
	void Update ()
	{
	}

	#region Helper Functions

	private void onSpawn()
	{
		this.renderer.enabled = true;
        particles.emit = false; 
		particles.collider.enabled = false;
	}

	public void dropBomb(float pY)
	{
        onSpawn();
		this.playerY = pY;
		StartCoroutine ("drop");
	}

    IEnumerator drop()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			// The gap is measured before this frame's move; at 30 units per second and 60 frames
			// per second each step is 0.5 units, the same as the arrival tolerance below.
			diff = Mathf.Abs(this.transform.position.y - playerY);
			this.transform.Translate(0,-(speed* Time.deltaTime), 0);

			if (diff <= 0.5f)
            {
                StopCoroutine("drop");
				playExplosion();

            }

			yield return Methods._sync(this);
		}
	}

	void playExplosion()
	{
		Methods.playSound(this.audio);
		this.renderer.enabled = false;
		particles.collider.enabled = true;
		particles.emit = true;

		StartCoroutine ("recycleBomb");
	}

	IEnumerator recycleBomb()
	{
		yield return new WaitForSeconds (RECYCLE_TIME);

		this.Recycle<AirStrikeBomb> ();
	}

	#endregion

}
