using UnityEngine;

public class TargetBuildings : MonoBehaviour
{
    GameObject[] buildings;
    public int TargetBuildingsCount;

    // Use this for initialization
    void Start()
    {
        // Counted once at start; later changes to the tagged set are not reflected.
        buildings = GameObject.FindGameObjectsWithTag("Target_Building");
        TargetBuildingsCount = buildings.Length;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
