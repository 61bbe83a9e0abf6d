using UnityEngine;

/// <summary>
/// While enable is on, this object faces the player every frame.
/// </summary>
public class LookAtScript : MonoBehaviour
{
    public bool enable;
    private PlayerEntity player;

    void Start()
    {
        player = FindObjectOfType<PlayerEntity>();
    }

    void Update()
    {
        if (enable)
        {
            transform.LookAt(player.transform.position);
        }
    }
}
