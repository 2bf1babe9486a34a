/*
 * Packs two to four normalized values into one float. Each value is clamped to [0,1], scaled to a
 * fixed number of levels, and shifted into its own bit field of an integer, which is then returned
 * as a float.
 */
using UnityEngine;

/// <summary>
/// 合并
/// </summary>
public static class Packer
{
    /// <summary>
    /// Four 6-bit fields (0–63 each) fill 24 bits, with x in the lowest bits. For example,
    /// (1,0,0,1) gives 63 + (63&lt;&lt;18) = 16515135.
    /// </summary>
    static public float ToFloat(float x, float y, float z, float w)
    {
        x = x < 0 ? 0 : 1 < x ? 1 : x;
        y = y < 0 ? 0 : 1 < y ? 1 : y;
        z = z < 0 ? 0 : 1 < z ? 1 : z;
        w = w < 0 ? 0 : 1 < w ? 1 : w;
        // The largest result is 2^24−1, which still fits exactly in a float's mantissa, so the
        // int-to-float conversion loses no bits.
        return (Mathf.FloorToInt(w * 63) << 18) + (Mathf.FloorToInt(z * 63) << 12) + (Mathf.FloorToInt(y * 63) << 6) + Mathf.FloorToInt(x * 63);
    }

    static public float ToFloat(Vector4 factor)
    {
        return Packer.ToFloat(Mathf.Clamp01(factor.x), Mathf.Clamp01(factor.y), Mathf.Clamp01(factor.z), Mathf.Clamp01(factor.w));
    }

    /// <summary>
    /// Three 8-bit fields. For example, (1,0.5,0) gives 255 + (127&lt;&lt;8) = 32767.
    /// </summary>
    static public float ToFloat(float x, float y, float z)
    {
        x = x < 0 ? 0 : 1 < x ? 1 : x;
        y = y < 0 ? 0 : 1 < y ? 1 : y;
        z = z < 0 ? 0 : 1 < z ? 1 : z;
        return (Mathf.FloorToInt(z * 255) << 16) + (Mathf.FloorToInt(y * 255) << 8) + Mathf.FloorToInt(x * 255);
    }

    static public float ToFloat(float x, float y)
    {
        x = x < 0 ? 0 : 1 < x ? 1 : x;
        y = y < 0 ? 0 : 1 < y ? 1 : y;
        // Two 12-bit fields (0–4095 each). The maximum is again 2^24−1.
        return (Mathf.FloorToInt(y * 4095) << 12) + Mathf.FloorToInt(x * 4095);
    }
}
