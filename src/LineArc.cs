/*
 * Draws a projectile arc with a LineRenderer from startTarget toward endTarget. Each frame, Update
 * solves for the launch speed that lands a shot fired at testAngle on the end point. UpdateArc
 * then samples the parabola at Segments+1 evenly spaced x steps. Awake must run first to size the
 * renderer and the position buffer.
 */
using UnityEngine;

public class LineArc : MonoBehaviour {

    [SerializeField]
    private int Segments = 20;

    [SerializeField]
    private Color normalColor;

    public Transform startTarget;
    public Transform endTarget;
    private LineRenderer lineRender;
    private Vector3[] positions;
    public float testAngle = 45.0f;
    public float Gravity = 9.81f;

    void Awake() {
        lineRender = GetComponent<LineRenderer>();
        // One point more than the segment count so both ends are included: 20 segments give 21
        // points.
        lineRender.positionCount = Segments + 1;
        positions = new Vector3[Segments + 1];
    }

    private void Update() {
        // With no end target there is nothing to aim at, so the previous arc stays as drawn.
        if (endTarget == null) {
            return;
        }
        var v = GetVelocity(Gravity, testAngle, startTarget.position, endTarget.position);
        Debug.Log("V: " + v);
        float d = endTarget.position.x - startTarget.position.x;
        UpdateArc(Gravity, v, d);
    }

    public void UpdateArc(float gravity, float velocity, float distance) {
        float startMapRange = endTarget.position.x - startTarget.position.x;
        // Horizontal step between samples, taken from the targets' x gap: a gap of 10 over 20
        // segments gives 0.5.
        float gap = startMapRange / Segments;
        float testRadAngle = testAngle * Mathf.Deg2Rad;
        for (int i = 0; i < Segments + 1; i++) {
            var tmpX = i * gap;
            // Trajectory height y = tan(A)x - g x^2 / (2 v^2 cos^2 A), with x measured from the
            // start point.
            var tmpY = -0.5f * gravity / (velocity * velocity * Mathf.Cos(testRadAngle) * Mathf.Cos(testRadAngle)) * tmpX * tmpX + Mathf.Tan(testRadAngle) * tmpX;
            // Samples are offsets from the start position, so the arc begins at the start target.
            positions[i] = new Vector3(tmpX, tmpY, 0) + startTarget.position;
        }
        lineRender.SetPositions(positions);
    }

    public static float GetVelocity(float G, float angle, Vector2 startPos, Vector2 endPos) {
        /*
			follow Newton’s law:
			V = Sqrt[G * x^2 / (2 * (tan(A) * x - y) * Cos(A)^2]
		 */
        var difX = endPos.x - startPos.x; //dx = x - x0
        var difY = endPos.y - startPos.y; //dy = y - y0
        var radAngle = angle * Mathf.Deg2Rad;//A = angle * Mathf.Deg2Rad
        var cosValue = Mathf.Cos(radAngle);// c = cos(A)
        // Example with G 9.81, A 45°, dx 10 and dy 0: cos²A is 0.5 and tan(A)·dx is 10, so v2 =
        // 981 / (2·10·0.5) = 98.1 and v ≈ 9.9.
        var v2 = (G * difX * difX) / (2 * (Mathf.Tan(radAngle) * difX - difY) * cosValue * cosValue); // V2 = G * dx^2 / (2 * (tan(A) * dx - dy) * C^2)
        // If the target lies above the line at angle A, v2 is negative and Mathf.Sqrt returns NaN.
        var v = Mathf.Sqrt(v2);// v = sqrt(v^2)
        return v;
    }
}
