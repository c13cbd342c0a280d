/*
 * Each late update, turns this object smoothly toward the target, aiming at the target's rigidbody
 * center of mass when it has one, and, when pos is set, places it positionY above pos and
 * positionZ along its new facing.
 */
using System;
using UnityEngine;

[Serializable]
public class CamSmoothLookAtFromPos : MonoBehaviour
{
    public Transform pos;
    public Transform target;
    public float damping = 6.0f;
    public float positionZ = -10;
    public float positionY = 2;

    public virtual void LateUpdate()
    {
        if (!target)
            return;

        Vector3 LookAtTarget;

        if (target.rigidbody)
            LookAtTarget = target.rigidbody.worldCenterOfMass;
        else
            LookAtTarget = target.position;

        Quaternion LookAtDirection = Quaternion.LookRotation(LookAtTarget - this.transform.position);
        // The blend fraction is deltaTime times damping: at 60 fps with damping 6, it closes 10%
        // of the remaining angle each frame.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, LookAtDirection, Time.deltaTime * damping);
        if (pos)
        {
            this.transform.position = pos.transform.position + Vector3.up * positionY + this.transform.forward * positionZ;
        }
    }

    public virtual void Start()
    {
        if (this.rigidbody)
            this.rigidbody.freezeRotation = true;
    }

    public virtual void Main()
    {
    }
}
