using UnityEngine;

public class TestPanel : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void AddGold()
    {
        // Adds 500 coins.
        PreferenceManager.addCoins(500);
    }
}
