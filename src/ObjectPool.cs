using UnityEngine;

public static class ObjectPool
{
    /// <summary>
    /// Puts the object back into the pool: deactivated, not destroyed, ready to be used again.
    /// </summary>
    public static void Recycle<T>(this T obj) where T : Component
    {
        obj.gameObject.SetActive(false);
    }
}
