/*
 * Drives a NavMeshAgent jeep between random child transforms of TargetGO, choosing a new one
 * whenever it comes within distanceFromTarget of the current one.
 */
using UnityEngine;

public class MoveJeep : MonoBehaviour
{
    Transform[] Targets;
    public GameObject TargetGO;
    int index;
    NavMeshAgent agent;
    public int distanceFromTarget = 5;

    // Use this for initialization
    void Start()
    {
        // This array also includes TargetGO's own transform, so its position is a possible
        // destination too.
        Targets = TargetGO.GetComponentsInChildren<Transform>();
        index = Random.Range(0, Targets.Length);
        agent = GetComponent<NavMeshAgent>();
        agent.SetDestination(Targets[index].position);
        this.gameObject.transform.LookAt(Targets[index].position);
    }

    // Update is called once per frame
    void Update()
    {
        float distance = Vector3.Distance(Targets[index].position, this.transform.position);
        if(distance > distanceFromTarget)
            return;
        // The same point can be drawn again; the jeep is then already close, so another draw
        // happens next frame.
        index = Random.Range(0, Targets.Length);
        agent.SetDestination(Targets[index].position);
        this.gameObject.transform.LookAt(Targets[index].position);

    }
}
