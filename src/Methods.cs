using UnityEngine;
using System.Collections;

public static class Methods
{
    public static void playSound(AudioSource source)
    {
        source.Play();
    }

    /// <summary>
    /// Yielded once a step: holds while the game is paused and ends at once otherwise.
    /// </summary>
    public static Coroutine _sync(MonoBehaviour behaviour)
    {
        return behaviour.StartCoroutine(waitWhilePaused());
    }

    private static IEnumerator waitWhilePaused()
    {
        while (Time.timeScale == 0)
        {
            yield return null;
        }
    }
}
