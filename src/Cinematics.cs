using UnityEngine;

public class Cinematics : MonoBehaviour
{
    public Transform introHeli;
    public Transform playerHeli;

    /// <summary>
    /// The player's helicopter takes the rotation the intro helicopter ended its flight with.
    /// </summary>
    public void MatchHeliRotation()
    {
        playerHeli.rotation = introHeli.rotation;
    }
}
