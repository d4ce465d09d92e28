// Stand-in for Unity: vectors and randomness.
namespace UnityEngine;

public struct Vector3
{
    public static Vector3 one = new(1, 1, 1);
    public float x, y, z;

    public Vector3(float x, float y, float z) {
        (this.x, this.y, this.z) = (x, y, z);
    }

    public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);

    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

    public void Normalize() => this = normalized;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;

    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Random
{
    static System.Random random = new();

    public static Vector3 insideUnitCircle => Inside(false);

    public static Vector3 onUnitSphere => Inside(true).normalized;

    public static int Range(int min, int max) => random.Next(min, max);

    static Vector3 Inside(bool sphere) {
        var point = new Vector3(Value(), Value(), sphere ? Value() : 0);
        return point.magnitude > 1 || point.magnitude == 0 ? Inside(sphere) : point;
    }

    static float Value() => (float)random.NextDouble() * 2 - 1;
}
