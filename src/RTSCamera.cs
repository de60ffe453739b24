using System;
using UnityEngine;

public class RTSCamera : MonoBehaviour
{
    public Camera Camera;

    public float CameraZ = -10;

    public float ScreenEdgeBorder = 15;

    [Header("Movement")]
    public float moveSpeed;
    /// <summary>
    /// These defaults equal Initialize with a Tilesize of 50: centre y 12.5, rx 25, ry 12.5.
    /// </summary>
    private Vector2 center = new Vector2(0f, 12.5f);
    private float rx = 25f;
    private float ry = 12.5f;

    [Header("Zoom")]
    public float ZoomSpeed;
    public float MaxCameraSize = 8;
    public float MinCameraSize = 1;

    public void Initialize(WorldCreationModel worldCreationModel)
    {
        // Half-width is half the tile size and half-height is a quarter of it, the 2:1 isometric
        // ratio. For example, Tilesize 40 gives rx 20, ry 10 and centre (0, 10). A Tilesize of 0
        // would make the diamond test divide by zero.
        center = new Vector2(0f, worldCreationModel.Tilesize / 4f);
        rx = worldCreationModel.Tilesize / 2f;
        ry = worldCreationModel.Tilesize / 4f;
    }

    // Update is called once per frame
    void Update()
    {
        MoveCameraUpdate();
        ZoomCameraUpdate();
    }

    private void MoveCameraUpdate()
    {
        var input = Vector3.zero;

        // The camera pans when the pointer is within ScreenEdgeBorder pixels of an edge or an
        // arrow key is held.
        if (Input.mousePosition.x >= Screen.width - ScreenEdgeBorder ||
            Input.GetKey(KeyCode.RightArrow))
            input.x++;

        if (Input.mousePosition.x <= ScreenEdgeBorder ||
            Input.GetKey(KeyCode.LeftArrow))
            input.x--;

        if (Input.mousePosition.y >= Screen.height - ScreenEdgeBorder ||
            Input.GetKey(KeyCode.UpArrow))
            input.y++;

        if (Input.mousePosition.y <= ScreenEdgeBorder ||
            Input.GetKey(KeyCode.DownArrow))
            input.y--;

        if (input.magnitude > 0)
        {
            // Normalizing keeps diagonal pans at the same speed as straight ones. Opposite inputs
            // cancel to zero and skip the move.
            input.Normalize();
            var translation = new Vector3(input.x, input.y, 0);
            var desiredMove = Camera.transform.position + moveSpeed * Time.deltaTime * translation;
            var newXY = ClampToDiamond(desiredMove);
            // Z is always reset to CameraZ, whatever the camera had before.
            Camera.transform.position = new Vector3(newXY.x, newXY.y, CameraZ);
        }
    }

    /// <summary>
    /// Mirrors the point into the first quadrant, projects it onto the edge from (rx, 0) to (0,
    /// ry), then restores the signs. For example, with rx 25, ry 12.5 and centre (0, 12.5), the
    /// point (30, 12.5) gives t = -125 / 781.25, which clamps to 0, so it returns (25, 12.5).
    /// </summary>
    public (float x, float y) ClampToDiamond(Vector2 currentPos)
    {
        // 1) Shift from the center
        float shiftedX = currentPos.x - center.x;
        float shiftedY = currentPos.y - center.y;

        // 2) Figure out sign for X and Y
        //    so we can reapply them at the end.
        float sx = (shiftedX >= 0) ? 1f : -1f;
        float sy = (shiftedY >= 0) ? 1f : -1f;

        // 3) Take absolute values to simplify inside/outside checks
        float X = Mathf.Abs(shiftedX);
        float Y = Mathf.Abs(shiftedY);

        // 4) Diamond test: |X|/rx + |Y|/ry <= 1 => inside
        if ((X / rx + Y / ry) <= 1f)
        {
            // Already inside => no clamp needed
            return (currentPos.x, currentPos.y);
        }

        // 5) Clamp to the diamond boundary for 0 <= X <= rx, 0 <= Y <= ry
        //    Our boundary vertices in this circle-centered coordinate:
        //      P0 = (rx, 0)
        //      P1 = (0, ry)
        //      direction vector dBoundary = P1 - P0 = (-rx, ry)
        //
        //    We'll do a simple param approach on that edge.

        float aX = -rx;  // dx = P1.x - P0.x
        float aY = ry;  // dy = P1.y - P0.y

        // 6) Compute param t = dot(P - P0, dBound) / dot(dBound, dBound)
        //    P = (X, Y),  P0 = (rx, 0)
        float dx = X - rx; // = X - P0.x
        float dy = Y - 0f; // = Y - P0.y

        float num = dx * aX + dy * aY;  // dot(P - P0, dBound)
        float den = aX * aX + aY * aY;  // dot(dBound, dBound)
        // Clamping to 0..1 keeps the result between the two vertices, so points beyond a corner
        // snap to that corner.
        float t = Mathf.Clamp01(num / den);

        // 7) param a = 0 at P0, a = 1 at P1 => as t goes 0..1, we move along the boundary from P0 to P1.
        //    Boundary point = P0 + t*(P1 - P0) = (rx + t*(-rx), 0 + t*(ry)) = (rx*(1 - t), ry*t).
        float boundaryX = rx + t * aX;
        float boundaryY = t * aY;

        // 8) Reapply signs
        //    This transforms from  local X>=0, Y>=0 quadrant  => actual quadrant sign in shiftedX, shiftedY
        float clampedShiftedX = boundaryX * sx;
        float clampedShiftedY = boundaryY * sy;

        // 9) Finally = center + clampedShifted
        float finalX = center.x + clampedShiftedX;
        float finalY = center.y + clampedShiftedY;

        return (finalX, finalY);
    }

    private void ZoomCameraUpdate()
    {
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        if (scroll != 0f)
        {
            float newSize = Camera.orthographicSize;
            // A positive scroll shrinks the orthographic size, which zooms in. The change is
            // scaled by frame time.
            newSize -= scroll * ZoomSpeed * Time.deltaTime;
            Camera.orthographicSize = Math.Clamp(newSize, MinCameraSize, MaxCameraSize);
        }
    }
}
