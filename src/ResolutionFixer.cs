/*
 * Adjusts this object once, at start, to a screen whose aspect ratio differs from the working
 * ratio set in the inspector. Each enabled flag scales one local axis by the ratio between the two
 * aspects and moves the object along an axis so its distance from MainCamera grows or shrinks by
 * the same factor. The flags are applied one after another, each reading the transform left by the
 * one before, so enabling several compounds their effects.
 */
using System;
using UnityEngine;

[Serializable]
public class ResolutionFixer : MonoBehaviour
{
    /// <summary>
    /// Working aspect as an X:Y pair, such as 16 and 9; both must be nonzero and MainCamera must be
    /// assigned before Start runs.
    /// </summary>
    public int WorkingXorRatio = 0;

    public int WorkingYorRatio = 0;

    public bool ChangeX = false;

    public bool ChangeY = false;

    public bool ChangeXRotated = false;

    public bool ChangeYRotated = false;

    public Transform MainCamera;

    private int HeightStore = 0;

    private int WidthStore = 0;

    private float ratiox = 0f;

    private float ratioy = 0f;

    private float xdistance = 0f;

    private float ydistance = 0f;

    private float newxdistance = 0f;

    public virtual void Start()
    {
        HeightStore = Screen.height;
        WidthStore = Screen.width;
        // Cross-multiplying means ratiox / ratioy equals the screen aspect over the working
        // aspect; a 2160x1080 screen against 16:9 gives 19440 / 17280 = 1.125.
        ratiox = Screen.width * WorkingYorRatio;
        ratioy = Screen.height * WorkingXorRatio;
        if (ChangeX)
        {
            transform.localScale = new Vector3((transform.localScale.x * ratiox) / ratioy, transform.localScale.y, transform.localScale.z);
            // At that factor, an object 4 units right of the camera ends 4.5 units away, moving
            // 0.5.
            xdistance = transform.position.x - MainCamera.position.x;
            newxdistance = xdistance * (ratiox / ratioy);
            transform.position = new Vector3(transform.position.x + (newxdistance - xdistance), transform.position.y, transform.position.z);
        }
        if (ChangeY)
        {
            transform.localScale = new Vector3(transform.localScale.x, (transform.localScale.y * ratioy) / ratiox, transform.localScale.z);
            xdistance = transform.position.y - MainCamera.position.y;
            newxdistance = xdistance * (ratioy / ratiox);
            transform.position = new Vector3(transform.position.x, transform.position.y + (newxdistance - xdistance), transform.position.z);
        }
        // The rotated variants scale the other local axis than the one they move along.
        if (ChangeXRotated)
        {
            transform.localScale = new Vector3(transform.localScale.x, (transform.localScale.y * ratiox) / ratioy, transform.localScale.z);
            xdistance = transform.position.x - MainCamera.position.x;
            newxdistance = xdistance * (ratiox / ratioy);
            transform.position = new Vector3(transform.position.x + (newxdistance - xdistance), transform.position.y, transform.position.z);
        }
        if (ChangeYRotated)
        {
            transform.localScale = new Vector3((transform.localScale.x * ratioy) / ratiox, transform.localScale.y, transform.localScale.z);
            xdistance = transform.position.y - MainCamera.position.y;
            newxdistance = xdistance * (ratioy / ratiox);
            transform.position = new Vector3(transform.position.x, transform.position.y + (newxdistance - xdistance), transform.position.z);
        }
    }

    public virtual void Main()
    {
    }
}
