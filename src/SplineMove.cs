/*
 * Keeps a quadratic Bezier arc from a start point to a target point and can show it as a row of
 * spawned spheres. Start resolves both endpoints and builds the curve. Update follows moving
 * transforms and rebuilds the curve when the target moves. While the preview is shown, Update also
 * repositions the spheres.
 */
using UnityEngine;

public class SplineMove : MonoBehaviour
{

    public Bezier3 curve;

    public Vector3 targetPos;
    public Transform target;
    private Vector3 targetLastPosition;

    public Vector3 startPos;
    public Transform start;
    private Vector3 center;

    public int SpheresCount;
    private float timer;

    void Start()
    {
        // Levels from build index 5 onward use 40 preview spheres.
        if (Application.loadedLevel >= 5)
            SpheresCount = 40;
        if (start != null)
            startPos = start.position;
        else
        {
            if (startPos == Vector3.zero) // established manually
                startPos = transform.position;
        }

        if (target != null)
            targetPos = target.position;

        changeBezier();

        if (!displayPreview)
            isPreviewEnabled = false;
        else
            ShowPreview();

        if (target != null)
            targetLastPosition = target.position;
        else targetLastPosition = targetPos;
        
    }
    private bool isPreviewEnabled;
    public GameObject spherePrefab;
    public bool displayPreview;
    private GameObject[] spheres;

    void Update()
    {
        if (target != null)
            targetPos = target.position;
        if (start != null)
        {
            if (start.position != startPos)
                startPos = start.position;
        }

        // The curve is rebuilt whenever the target differs from targetLastPosition, which is only
        // refreshed while the preview is enabled.
        if (targetPos != targetLastPosition)
            changeBezier();

        if (isPreviewEnabled)
        {

            if (targetPos != targetLastPosition)
                for (int i = 0; i < spheres.Length; i++)
                    spheres[i].transform.position = curve.GetPoint((i * 0.1f) / (spheres.Length / 10f));

            if (target != null)
                targetLastPosition = target.position;
            else targetLastPosition = targetPos;
			
        }
    }

    private void changeBezier()
    {

        Vector3 distance = targetPos - startPos;
        Vector3 halfway = Vector3.MoveTowards(startPos, targetPos, distance.magnitude / 2);
        // The control point is the midpoint raised by half the distance. Start (0,0,0) and target
        // (10,0,0) give (5,5,0), so the arc peaks at (5,2.5,0).
        center = halfway + Vector3.up * distance.magnitude / 2;

        curve = new Bezier3(startPos, center, targetPos);
    }

    public void ShowPreview()
    {
        {
            if (spheres == null)
            {
                spheres = new GameObject[SpheresCount];
                for (int i = 0; i < SpheresCount; i++)
                    spheres[i] = (GameObject)Instantiate(spherePrefab, new Vector3(-9999, -9999, -9999), Quaternion.identity);
            }
            isPreviewEnabled = true;
            for (int i = 0; i < spheres.Length; i++)
                spheres[i].transform.position = curve.GetPoint((i * 0.1f) / (spheres.Length / 10f));
        }
    }

    public void HidePreview()
    {
        isPreviewEnabled = false;
        // Hiding parks the spheres far away rather than destroying them, so ShowPreview reuses
        // them.
        for (int i = 0; i < spheres.Length; i++)
            spheres[i].transform.position = new Vector3(-9999, -9999, -9999);
    }
}


public class Bezier3
{
    public Vector3 a;
    public Vector3 b;
    public Vector3 c;

    public Bezier3(Vector3 a, Vector3 b, Vector3 c)
    {
        this.a = a;
        this.b = b;
        this.c = c;
    }

    /// <summary>
    /// Quadratic Bezier (1-t)²a + 2t(1-t)b + t²c, which gives a at t=0 and c at t=1.
    /// </summary>
    public virtual Vector3 GetPoint(float t)
    {
        var oneMinusT = 1f - t;
        var f1 = oneMinusT * oneMinusT;
        var f2 = 2f * t * oneMinusT;
        var f3 = t * t;
        return new Vector3(
            a.x * f1 + b.x * f2 + c.x * f3,
            a.y * f1 + b.y * f2 + c.y * f3,
            a.z * f1 + b.z * f2 + c.z * f3
        );
    }
}
