/*
 * Holds two public ints, _SelectedMissle and _SelectedCannon, and no logic.
 */
using UnityEngine;

public class WorkshopUIManager : MonoBehaviour
{
    public int _SelectedMissle;
    public int _SelectedCannon;
}
