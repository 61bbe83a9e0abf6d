using UnityEngine;

/// <summary>
/// Marks the player.
/// </summary>
public class PlayerEntity : MonoBehaviour
{
}
