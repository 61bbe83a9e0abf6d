using UnityEngine;

public class SceneToUIPosition : MonoBehaviour
{
    public GameObject arrow;

    /// <summary>
    /// Shows this enemy's on-screen arrow.
    /// </summary>
    public void ActiveArrow()
    {
        arrow.SetActive(true);
    }
}
