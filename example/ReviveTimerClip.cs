using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the revive countdown, an animation clip in Unity: the timer's fill runs from 1 to 0 in
/// Length seconds by the Animator's update mode, from 1 again each time the screen opens.
/// </summary>
public class ReviveTimerClip : MonoBehaviour
{
    public Image Timer;
    public Animator Clock;
    public float Length = 5;

    void OnEnable()
    {
        Timer.fillAmount = 1;
    }

    void Update()
    {
        float step = Clock.updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
        Timer.fillAmount = Mathf.MoveTowards(Timer.fillAmount, 0, step / Length);
    }
}
