/*
 * A handle of a Bezier waypoint that exposes its side and world position through
 * IBezierControlPoint. In the editor it draws an icon when the grandparent's BezierCurveManager
 * allows it, and while selected it passes its offset from the parent waypoint so the opposite
 * handle can be placed.
 */
using UnityEngine;

public class BezierControlPoint : MonoBehaviour, IBezierControlPoint
{
    public BezierControlPointSide side;
 
    public BezierControlPointSide Side
    {
        get { return side; }
    }
 
    public Vector3 CurrentPosition
    {
        get { return transform.position; }
        set { transform.position = value; }
    }
 
    //Draws the controlpoint in the editor.
    void OnDrawGizmos()
    {
        // Expects the hierarchy curve manager, then waypoint, then this control point, reading
        // DrawControlPoints from the grandparent.
        if (transform.parent.parent != null)//a bezierCurve mustn't be attached to the controlpoint
        {
            BezierCurveManager bezier = transform.parent.parent.GetComponent(typeof(BezierCurveManager)) as BezierCurveManager;
            if (bezier.DrawControlPoints)
            {
                Gizmos.DrawIcon(transform.position, "/Bezier/BezierControlPoint.png");
            }
        }
    }
 
    //Sets its opposite controlpoint on the correct position.
    void OnDrawGizmosSelected()
    {
        if (transform.parent != null)
        {
            Component bw = transform.parent.GetComponent(typeof(BezierWaypoint));
            if (bw != null && bw is BezierWaypoint)
            {
                BezierWaypoint parent = bw as BezierWaypoint;
                // This is the vector from the handle to the waypoint. For example, a waypoint at
                // (0,0,0) and a handle at (1,0,0) give (-1,0,0); SetPositionOfOther decides how it
                // is applied.
                Vector3 differenceVector = parent.CurrentPosition - transform.position;
                parent.SetPositionOfOther(this, differenceVector);
            }
        }
    }
}
