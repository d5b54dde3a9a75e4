// Stand-in for the Perlin plug-in script: smooth 3-D gradient noise, about -1..1, 0 at whole numbers.
using System;

public class Perlin
{
    readonly int[] order = new int[512];

    /// <summary>A fixed shuffle of 0..255, so the same input always gives the same noise.</summary>
    public Perlin()
    {
        var shuffle = new Random(0);
        for (int i = 0; i < 256; i++) order[i] = i;
        for (int i = 255; i > 0; i--)
        {
            int j = shuffle.Next(i + 1);
            int t = order[i]; order[i] = order[j]; order[j] = t;
        }
        for (int i = 0; i < 256; i++) order[i + 256] = order[i];
    }

    static float Fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
    static float Mix(float a, float b, float t) { return a + t * (b - a); }

    /// <summary>The dot product of one of twelve edge gradients with the offset from a corner.</summary>
    static float Slope(int hash, float x, float y, float z)
    {
        int h = hash & 15;
        float u = h < 8 ? x : y, v = h < 4 ? y : h == 12 || h == 14 ? x : z;
        return ((h & 1) == 0 ? u : -u) + ((h & 2) == 0 ? v : -v);
    }

    public float Noise(float x, float y, float z)
    {
        int X = (int)Math.Floor(x) & 255, Y = (int)Math.Floor(y) & 255, Z = (int)Math.Floor(z) & 255;
        x -= (float)Math.Floor(x);
        y -= (float)Math.Floor(y);
        z -= (float)Math.Floor(z);
        float u = Fade(x), v = Fade(y), w = Fade(z);
        int a = order[X] + Y, aa = order[a] + Z, ab = order[a + 1] + Z;
        int b = order[X + 1] + Y, ba = order[b] + Z, bb = order[b + 1] + Z;
        return Mix(
            Mix(Mix(Slope(order[aa], x, y, z), Slope(order[ba], x - 1, y, z), u),
                Mix(Slope(order[ab], x, y - 1, z), Slope(order[bb], x - 1, y - 1, z), u), v),
            Mix(Mix(Slope(order[aa + 1], x, y, z - 1), Slope(order[ba + 1], x - 1, y, z - 1), u),
                Mix(Slope(order[ab + 1], x, y - 1, z - 1), Slope(order[bb + 1], x - 1, y - 1, z - 1), u), v), w);
    }
}
