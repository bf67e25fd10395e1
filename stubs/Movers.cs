// Stand-in for the waypoint movers of a path asset (hoMove, iMove): each moves its own transform
// along its waypoints, from the one last reached toward the next, looping back to waypoint 0.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Vector3[] waypoints;
    public float speed;
    /// <summary>Index of the waypoint last reached.</summary>
    public int currentPoint;
    bool moving;

    void Start()
    {
        StartMove();
    }

    /// <summary>Puts the object on waypoints[currentPoint] and moves on.</summary>
    public void StartMove()
    {
        transform.position = waypoints[currentPoint];
        moving = true;
    }

    public void Stop()
    {
        moving = false;
    }

    public void ChangeSpeed(float value)
    {
        speed = value;
    }

    void Update()
    {
        float step = speed * Time.deltaTime;
        while (moving && step > 0)
        {
            if (currentPoint + 1 >= waypoints.Length)
            {
                currentPoint = 0;
                transform.position = waypoints[0];
            }
            Vector3 toNext = waypoints[currentPoint + 1] - transform.position;
            if (toNext.magnitude > step)
            {
                transform.position += toNext.normalized * step;
                return;
            }
            transform.position = waypoints[currentPoint + 1];
            currentPoint++;
            step -= toNext.magnitude;
        }
    }
}

public class iMove : hoMove
{
}
