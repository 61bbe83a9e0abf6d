/*
 * Holds the tag string, "Player", that marks the player copter.
 */
using UnityEngine;

public class TagManager
{
	public const string COPTER_PLAYER_TAG = "Player";
}
