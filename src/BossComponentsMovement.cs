/*
 * Runs a staged boss encounter: tanks enter in pairs and drive to two fixed target positions,
 * turret pairs wake once two waves have started, and the boss and its guns are switched on last.
 * activateTurn counts waves and is the shared gate between stages, rising with each tank or turret
 * wave. Update animates the current tank pair, first turning both over RotateTime and then moving
 * both over MoveTime, and every frame it starts the three activation coroutines, whose checks run
 * at once.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
 
public class BossComponentsMovement : MonoBehaviour
{
    public GameObject boss;

    public GameObject[] bossGuns;

    public GameObject[] tanks;
    public GameObject[] turrets;
    public GameObject targetPosition1;
    public GameObject targetPosition2;

    int tankIndex=0;
    int turretIndex = 0;
    int currentTank;

    //Lerping 2 tanks at same time
    float MovementTimer = 0;
    public int MoveTime;
    float RotationTimer = 0;
    public int RotateTime;
    Vector3 IPtank1, FPtank1, IPtank2, FPtank2;
    Quaternion IRtank1, FRtank1, IRtank2, FRtank2;

    int activateTurn = 0;
    bool isFirstTimeTank, isFirstTimeTurret;

    void Start()
	{
		activateTurn = 0;
        // -1 means no tank pair yet, so Update skips animation until ActivateTank picks one.
        currentTank = -1;
		tankIndex = 0;
		turretIndex = 0;
		MovementTimer = 0;
		// Inspector values for MoveTime and RotateTime are replaced with 5 seconds here.
		MoveTime = 5;

		RotationTimer = 0;
		RotateTime = 5;
		isFirstTimeTank = true;
		isFirstTimeTurret = true;
		Invoke ("ActivateTank", 5);
		// Reading tanks[1] requires at least two tanks; these poses are replaced when ActivateTank
		// starts the first wave.
		IPtank1 = tanks [tankIndex].transform.position;
		IPtank2 = tanks [tankIndex + 1].transform.position;
		FPtank1 = targetPosition1.transform.position;
		FPtank2 = targetPosition2.transform.position;
	}
	
    void Update()
	{
		if (currentTank >= 0) 
		{
			// Returning here keeps movement from starting until the turn completes; both tanks
			// share RotationTimer, so the pair finishes turning together.
			if (RotationTimer < RotateTime) {
				RotationTimer += Time.deltaTime;
				tanks [currentTank].transform.rotation = Quaternion.Slerp (IRtank1, FRtank1, RotationTimer / RotateTime);

				if ((currentTank + 1) < tanks.Length) {
					tanks [currentTank + 1].transform.rotation = Quaternion.Slerp (IRtank2, FRtank2, RotationTimer / RotateTime);
				}
				return;
			}

			// The second tank uses the same MovementTimer, and Lerp clamps at 1, so after MoveTime
			// both tanks sit exactly on their targets and the inequality checks stop further
			// updates.
			if (tanks [currentTank].transform.position != FPtank1)
			{
				MovementTimer += Time.deltaTime;
				tanks [currentTank].transform.position = Vector3.Lerp (IPtank1, FPtank1, MovementTimer / MoveTime);
			}

			if (((currentTank + 1) < tanks.Length) && (tanks [currentTank + 1].transform.position != FPtank2))
			{
				tanks [currentTank + 1].transform.position = Vector3.Lerp (IPtank2, FPtank2, MovementTimer / MoveTime);
			}
		}

		// Each coroutine does its check on its first step; the waits that follow only delay that
		// coroutine's end, so the checks repeat every frame.
		StartCoroutine(ActivateTank ());
		StartCoroutine(ActivateTurret ());
		StartCoroutine(ActivateBoss ());
	}

    IEnumerator ActivateTank()
    {
        // A new pair comes in only once every tank of the current wave reaches 0 health; the first
        // pair needs no kills.
        if ((isFirstTimeTank||tanks[currentTank].GetComponent<HealthController>().health <= 0 && (currentTank+1 >= tanks.Length || tanks[currentTank+1].GetComponent<HealthController>().health <= 0)))
        {
            if (tankIndex >= tanks.Length)
            {
                yield return new WaitForSeconds(5);
            }
            else
            {

                tanks[tankIndex].GetComponentInChildren<AIController>().enable=true;
                tanks[tankIndex].GetComponentInChildren<LookAtScript>().enable = true;
                tanks[tankIndex].GetComponent<BoxCollider>().enabled = true;
                tanks[tankIndex].GetComponentInChildren<SceneToUIPosition>().ActiveArrow();
                // Record the start pose and the pose facing targetPosition1 so Update can
                // interpolate from one to the other.
                IPtank1 = tanks[tankIndex].transform.position;
                FPtank1 = targetPosition1.transform.position;
                IRtank1 = tanks[tankIndex].transform.rotation;
                FRtank1 = Quaternion.LookRotation(targetPosition1.transform.position - tanks[tankIndex].transform.position, Vector3.up);
                currentTank = tankIndex;
                tankIndex++;

                // An odd tank count leaves the last wave with one tank; Update then skips the
                // second-tank steps because currentTank + 1 is past the end.
                if (tankIndex < tanks.Length)
                {
                    tanks[tankIndex].GetComponentInChildren<AIController>().enable = true;
                    tanks[tankIndex].GetComponentInChildren<LookAtScript>().enable = true;
                    tanks[tankIndex].GetComponent<BoxCollider>().enabled = true;
                    tanks[tankIndex].GetComponentInChildren<SceneToUIPosition>().ActiveArrow();
                    IPtank2 = tanks[tankIndex].transform.position;
                    FPtank2 = targetPosition2.transform.position;
                    IRtank2 = tanks[tankIndex].transform.rotation;
                    FRtank2 = Quaternion.LookRotation(targetPosition2.transform.position - tanks[tankIndex].transform.position, Vector3.up);
                    tankIndex++;
                }

				// Resetting both timers restarts Update's turn-then-move sequence for the new
				// pair.
				MovementTimer = 0;
				RotationTimer = 0;
                isFirstTimeTank = false;
                activateTurn++;
            }
        }
        yield return new WaitForSeconds(5);
    }


    IEnumerator ActivateTurret()
    {
        if(turretIndex >= turrets.Length)
        {
            yield return new WaitForSeconds(5);
        }
        else
        {

            // Turrets wait for activateTurn 2, which the second tank wave reaches, since each tank
            // wave adds one.
            if (activateTurn >= 2)
            {
                // Later pairs need the two most recently activated turrets at 0 health; with
                // turrets 0 and 1 active, turretIndex is 2, so indices 0 and 1 are checked. This
                // relies on each earlier wave having had two turrets.
                if ((isFirstTimeTurret||turrets[turretIndex-2].GetComponent<HealthController>().health <= 0 &&turrets[turretIndex-1].GetComponent<HealthController>().health <= 0))
                {
                    turrets[turretIndex].GetComponentInChildren<AIController>().enable = true;
                    turrets[turretIndex].GetComponent<BoxCollider>().enabled = true;
                    turrets[turretIndex].GetComponentInChildren<SceneToUIPosition>().ActiveArrow();
                    turretIndex++;

                    if (turretIndex < turrets.Length)
                    {
                        turrets[turretIndex].GetComponentInChildren<AIController>().enable = true;
                        turrets[turretIndex].GetComponent<BoxCollider>().enabled = true;
                        turrets[turretIndex].GetComponentInChildren<SceneToUIPosition>().ActiveArrow();
                        turretIndex++;
                    }

                    activateTurn++;
                    isFirstTimeTurret = false;
                }
            }

        }


        yield return new WaitForSeconds(5);
    }

    IEnumerator ActivateBoss()
    {
        // Needs four waves started and the kill count exactly at TotalEnemies - 8; this block runs
        // on every frame while both hold, raising activateTurn each time.
        if (activateTurn >= 4 && Scorecard.GetInstance().EnemiesKilled == Scorecard.GetInstance().TotalEnemies-8)
        {
            this.boss.GetComponent<HealthController>().noHit = false;
            for (int i = 0; i < bossGuns.Length; i++)
            {
                     
                bossGuns[i].GetComponentInChildren<AIController>().enable = true;
            }
            activateTurn++;
            yield return new WaitForSeconds(5);
        }

        yield return new WaitForSeconds(5);
    }
}
