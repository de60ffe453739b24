using UnityEngine;

public static class TileMath
{
    /// <summary>
    /// Each grid step moves half a unit sideways and a quarter unit vertically. For example, (2, 1)
    /// maps to (0.5, 0.75).
    /// </summary>
    public static Vector2 ConvertManualIso(Vector2Int pos, float tileWidth = 1f)
    {
        float X = (pos.x - pos.y) * 0.5f;
        float Y = (pos.x + pos.y) * 0.25f;
        return new Vector2(X, Y);
    }

    public static Vector2Int WorldToIso(Vector2 worldPos, Vector2 gridOffset)
    {
        float xC = worldPos.x - gridOffset.x;
        float yC = worldPos.y - gridOffset.y;

        // This solves X = (u - v) / 2 and Y = (u + v) / 4 for u and v after removing the offset,
        // then floors.
        float u = (xC * 2f + yC * 4f) / 2;
        float v = (yC * 4f - xC * 2f) / 2;

        int x = Mathf.FloorToInt(u);
        int y = Mathf.FloorToInt(v);

        return new Vector2Int(x, y);
    }

    public static Vector2Int ConvertWorldToManualIso(Vector2 worldPos, float tileWidth = 1f)
    {
        float offsetX = tileWidth / 2f;

        float xRel = worldPos.x;

        // --- Invert from "X=(u-v)*0.5" and "Y=(u+v)*0.25" ---
        //
        //   X = (u - v)*0.5
        //   Y = (u + v)*0.25
        //
        //   half form:  xRel = (u - v)
        //               yRel = (u + v)/2
        //
        //   => so let's do:
        //       u - v = xRel_half
        //       u + v = 2 * yRel

        float yRel = worldPos.y - offsetX / 2f;
        float uv_minus = xRel;
        float uv_plus = 2f * yRel;

        // --- Solve for u.v
        float u = (uv_plus + uv_minus);
        float v = (uv_plus - uv_minus);

        // --- Floor to get integer tile coords
        int x = Mathf.FloorToInt(u / tileWidth) + 1;
        int y = Mathf.FloorToInt(v / tileWidth) + 1;

        return new Vector2Int(x, y);
    }
}
