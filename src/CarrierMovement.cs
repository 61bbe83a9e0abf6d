/*
 * Steers the carrier between randomly chosen child points of targets: it first slerps to face the
 * chosen point over RotateTime, then lerps toward it over MoveTime, and on arrival or timeout
 * picks another point, starting both phases from its current pose.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CarrierMovement : MonoBehaviour
{
	public GameObject targets;
	private Transform[] trans ;
	private int index;
	private Quaternion IR, FR;
	private Vector3 IP, FP;

	List<Transform> childrens = new List<Transform> ();

	float RotationTimer=0;
	public int RotateTime;
	float MovementTimer = 0;
	public int MoveTime;
	
	void Start ()
	{
		IP = transform.position;
		IR = transform.rotation;

		trans = targets.GetComponentsInChildren<Transform> ();

		foreach (Transform tr in trans)
		{
			// GetComponentsInChildren also returns the targets object's own transform; entries
			// named AirCareerTargets are dropped from the candidate list.
			if(!tr.name.Equals("AirCareerTargets"))
			{
				childrens.Add(tr);
			}
		}

		trans = childrens.ToArray ();
	
		index = UnityEngine.Random.Range (0, trans.Length);

		FR = Quaternion.LookRotation (trans[index].transform.position - transform.position, Vector3.up);
		FP = trans [index].transform.position;
		
		RotationTimer = 0;
		MovementTimer = 0;
		// These override inspector values, so one turn lasts 20000 seconds of accumulated frame
		// time and one leg lasts 50000.
		RotateTime = 20000;
		MoveTime = 50000;
	}
	
	void Update ()
	{
		if (RotationTimer < RotateTime)
		{
			RotationTimer += Time.deltaTime;
			transform.rotation = Quaternion.Slerp (IR, FR, RotationTimer/RotateTime);
			return;
		}

		if ((transform.position != FP)&&(MovementTimer<MoveTime))
		{
			MovementTimer += Time.deltaTime;
			transform.position = Vector3.Lerp (IP, FP, MovementTimer/MoveTime);
		}
		else
		{
			index = UnityEngine.Random.Range (0, trans.Length);
			IP = transform.position;
			IR = transform.rotation;
			RotationTimer = 0;
			MovementTimer = 0;
			FR = Quaternion.LookRotation (trans[index].transform.position - transform.position, Vector3.up);
			FP = trans [index].transform.position;
		}
	}
}
