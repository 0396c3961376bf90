/*
 * Turns this object toward a target after every Update, either snapping with LookAt or slerping
 * part way, and freezes physics rotation on any attached rigidbody.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour
{
    public Transform target;

    public float damping = 6f;

    public bool smooth = true;

    public virtual void LateUpdate()
    {
        if (target)
        {
            if (smooth)
            {
                var rotation = Quaternion.LookRotation(target.position - transform.position);
                // The factor is clamped to 1, so a damping of 6 at 60 frames per second closes a
                // tenth of the remaining angle each frame.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
            }
            else
            {
                transform.LookAt(target);
            }
        }
    }

    public virtual void Start()
    {
        if (rigidbody)
            rigidbody.freezeRotation = true;
    }
}
