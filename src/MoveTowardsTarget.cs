/*
 * Tweens the object over 15 seconds along a path built from the first four Target positions,
 * facing along the path, tells cin to match the heli rotation when done, and enables its Animator
 * after 20 seconds.
 */
using UnityEngine;

public class MoveTowardsTarget : MonoBehaviour
{
    public Transform[] Target;
    public Cinematics cin;
    float speed;
    // Use this for initialization

    void Start()
    {
        LeanTween.move(this.gameObject, new Vector3[]{Target[0].position,Target[1].position, Target[2].position,Target[3].position}, 15.0f).setEase(LeanTweenType.easeOutSine)
			.setOrientToPath(true).setOnComplete(()=>{cin.MatchHeliRotation();});
        this.Invoke("moveTowardsTutorialTarget", 20.0f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void moveTowardsTutorialTarget()
    {
		GetComponent<Animator> ().enabled = true;

	}
}
