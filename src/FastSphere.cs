/*
 * Moves this object each frame along the curve of the scene object named "BezierCurve", sampling
 * at Time.time scaled by Speed plus TimeAhead.
 */
using UnityEngine;

public class FastSphere : MonoBehaviour
{
    private IBezierCurveManager bezierCurveManager;
 
    public float TimeAhead;
    public float Speed = 5f;
 
    void Awake()
    {
        bezierCurveManager = GameObject.Find("BezierCurve").GetComponent(typeof(IBezierCurveManager)) as IBezierCurveManager;
    }
 
    void Update()
    {
        // With Speed 5, two seconds of play samples curve time 10, so the object runs five times
        // faster than Sphere.
        var time = Time.time * Speed;
        transform.position = bezierCurveManager.GetPositionAtTime(time + TimeAhead);
    }
}
