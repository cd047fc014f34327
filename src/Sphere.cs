/*
 * Places this object each frame on the "BezierCurve" object's curve at Time.time plus TimeAhead,
 * so TimeAhead shifts it along the path.
 */
using UnityEngine;

public class Sphere : MonoBehaviour
{
    private IBezierCurveManager bezierCurveManager;
 
    public float TimeAhead;
 
    void Awake()
    {
        bezierCurveManager = GameObject.Find("BezierCurve").GetComponent(typeof(IBezierCurveManager)) as IBezierCurveManager;
    }
 
    void Update()
    {
        var time = Time.time;
        transform.position = bezierCurveManager.GetPositionAtTime(time + TimeAhead);
    }
}
