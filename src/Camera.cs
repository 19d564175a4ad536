using System;
using Microsoft.Xna.Framework;

/// <summary>
/// カメラ: stands at its position and looks along +Y, tipped down by Pitch (radians), with Z up.
/// </summary>
public class Camera
{
    public float PositionX, PositionY, PositionZ;
    public float Pitch;
    float aspectRatio;

    public Camera(float aspectRatio)
    {
        this.aspectRatio = aspectRatio;
    }

    public Matrix View
    {
        get
        {
            float forwardY = (float)Math.Cos(Pitch), forwardZ = -(float)Math.Sin(Pitch);
            return Matrix.CreateLookAt(new Vector3(PositionX, PositionY, PositionZ),
                new Vector3(PositionX, PositionY + forwardY, PositionZ + forwardZ), new Vector3(0, -forwardZ, forwardY));
        }
    }

    public Matrix Projection
    {
        get { return Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, aspectRatio, 1f, 1000f); }
    }
}
