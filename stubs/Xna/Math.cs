// Stand-in for XNA Game Studio 3.1 (Microsoft.Xna.Framework): vectors, matrices and rectangles.
// Own code; the matrix work is handed on to System.Numerics, which keeps XNA's row-vector convention.
using System;
using Numerics = System.Numerics;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Vectors, rectangles and matrices carry only the fields, constructors and factory methods
    /// shown, far fewer than XNA's; Matrix wraps a System.Numerics matrix and exposes none of XNA's
    /// M11 to M44 fields.
    /// </summary>
    public struct Vector2
    {
        public float X, Y;
        public Vector2(float x, float y) { X = x; Y = y; }
    }

    public struct Vector3
    {
        public float X, Y, Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        internal Numerics.Vector3 ToNumerics() { return new Numerics.Vector3(X, Y, Z); }
    }

    public struct Rectangle
    {
        public int X, Y, Width, Height;
        public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
    }

    public static class MathHelper
    {
        public const float PiOver4 = (float)(Math.PI / 4);
        public static float ToRadians(float degrees) { return (float)(degrees * Math.PI / 180); }
    }

    public struct Matrix
    {
        internal Numerics.Matrix4x4 Value;
        Matrix(Numerics.Matrix4x4 value) { Value = value; }

        public static Matrix Identity { get { return new Matrix(Numerics.Matrix4x4.Identity); } }
        public static Matrix CreateScale(Vector3 scales) { return new Matrix(Numerics.Matrix4x4.CreateScale(scales.ToNumerics())); }
        public static Matrix CreateRotationX(float radians) { return new Matrix(Numerics.Matrix4x4.CreateRotationX(radians)); }
        public static Matrix CreateRotationY(float radians) { return new Matrix(Numerics.Matrix4x4.CreateRotationY(radians)); }
        public static Matrix CreateRotationZ(float radians) { return new Matrix(Numerics.Matrix4x4.CreateRotationZ(radians)); }
        public static Matrix CreateTranslation(Vector3 position) { return new Matrix(Numerics.Matrix4x4.CreateTranslation(position.ToNumerics())); }
        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            return new Matrix(Numerics.Matrix4x4.CreateLookAt(cameraPosition.ToNumerics(), cameraTarget.ToNumerics(), cameraUpVector.ToNumerics()));
        }
        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            return new Matrix(Numerics.Matrix4x4.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, nearPlaneDistance, farPlaneDistance));
        }
        public static Matrix operator *(Matrix matrix1, Matrix matrix2) { return new Matrix(matrix1.Value * matrix2.Value); }
    }
}
