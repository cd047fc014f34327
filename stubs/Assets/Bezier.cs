// Stand-in for the Bezier curve asset: a closed cubic curve through waypoints, with mirrored control points.
using System.Collections.Generic;
using UnityEngine;

public interface IBezierCurveManager
{
    Vector3 GetPositionAtTime(float time);
    Vector3 GetPositionAtDistance(float distance, float time);
}

public interface IBezierControlPoint
{
    BezierControlPointSide Side { get; }
    Vector3 CurrentPosition { get; set; }
}

public enum BezierControlPointSide
{
    Left,
    Right
}

/// <summary>
/// The curve runs through the waypoints that are children of this object, in sibling order, and
/// closes back to the first. Segment i takes one time unit: waypoint i, its Right (out) control
/// point, the next waypoint's Left (in) control point, the next waypoint.
/// </summary>
public class BezierCurveManager : MonoBehaviour, IBezierCurveManager
{
    public bool DrawControlPoints;

    // Step in curve time used to measure arc length.
    private const float paso = 0.01f;
    private const int maxPasos = 100000;

    public Vector3 GetPositionAtTime(float time)
    {
        List<BezierWaypoint> puntos = Waypoints();
        int n = puntos.Count;
        if (n == 0)
        {
            return transform.position;
        }
        float t = time % n;
        if (t < 0f)
        {
            t += n;
        }
        int i = System.Math.Min((int)t, n - 1);
        float u = t - i;
        BezierWaypoint a = puntos[i];
        BezierWaypoint b = puntos[(i + 1) % n];
        Vector3 p0 = a.CurrentPosition;
        Vector3 p1 = a.ControlPosition(BezierControlPointSide.Right);
        Vector3 p2 = b.ControlPosition(BezierControlPointSide.Left);
        Vector3 p3 = b.CurrentPosition;
        float v = 1f - u;
        return p0 * (v * v * v) + p1 * (3f * v * v * u) + p2 * (3f * v * u * u) + p3 * (u * u * u);
    }

    /// <summary>
    /// Walks the curve from the point at time in small steps until the arc length reaches
    /// distance.
    /// </summary>
    public Vector3 GetPositionAtDistance(float distance, float time)
    {
        Vector3 anterior = GetPositionAtTime(time);
        float recorrido = 0f;
        for (int k = 0; k < maxPasos && recorrido < distance; k++)
        {
            time += paso;
            Vector3 siguiente = GetPositionAtTime(time);
            float tramo = Vector3.Distance(anterior, siguiente);
            if (recorrido + tramo >= distance)
            {
                return Vector3.Lerp(anterior, siguiente, (distance - recorrido) / tramo);
            }
            recorrido += tramo;
            anterior = siguiente;
        }
        return anterior;
    }

    private List<BezierWaypoint> Waypoints()
    {
        List<BezierWaypoint> puntos = new List<BezierWaypoint>();
        for (int i = 0; i < transform.childCount; i++)
        {
            BezierWaypoint punto = transform.GetChild(i).GetComponent<BezierWaypoint>();
            if (punto != null)
            {
                puntos.Add(punto);
            }
        }
        return puntos;
    }
}

/// <summary>
/// A point the curve passes through; its control points are its children.
/// </summary>
public class BezierWaypoint : MonoBehaviour
{
    public Vector3 CurrentPosition
    {
        get { return transform.position; }
        set { transform.position = value; }
    }

    /// <summary>
    /// Mirrors: the control point on the other side of point goes to CurrentPosition + offset.
    /// </summary>
    public void SetPositionOfOther(IBezierControlPoint point, Vector3 offset)
    {
        BezierControlPointSide otroLado = point.Side == BezierControlPointSide.Left ? BezierControlPointSide.Right : BezierControlPointSide.Left;
        IBezierControlPoint otro = ControlPoint(otroLado);
        if (otro != null)
        {
            otro.CurrentPosition = CurrentPosition + offset;
        }
    }

    internal IBezierControlPoint ControlPoint(BezierControlPointSide side)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            IBezierControlPoint punto = transform.GetChild(i).GetComponent(typeof(IBezierControlPoint)) as IBezierControlPoint;
            if (punto != null && punto.Side == side)
            {
                return punto;
            }
        }
        return null;
    }

    // A missing control point leaves the curve on the waypoint itself.
    internal Vector3 ControlPosition(BezierControlPointSide side)
    {
        IBezierControlPoint punto = ControlPoint(side);
        return punto != null ? punto.CurrentPosition : CurrentPosition;
    }
}
