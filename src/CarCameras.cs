/*
 * Cycles through a list of fixed cameras, with index -1 meaning none is selected, and keeps the
 * selected camera's enabled state matched to showFixedCams. Start turns off every fixed camera and
 * any assigned mirrors, and disables a CamFreeView on DriverFront. It also saves DriverFront's
 * starting local angles for getDriverViewAngles.
 */
using System;
using UnityEngine;

[Serializable]
public class CarCameras : MonoBehaviour
{
    public bool showFixedCams = false;

    public int startupFixedCam = 0;

    public Camera[] FixedCameras;

    public Camera MirrorLeft;

    public Camera MirrorRight;

    public Camera MirrorRear;

    public Transform CameraLookAtPoint;

    public Transform DriverFront;

    public float viewDistance = 10.0f;

    public float viewHeight = 3.5f;

    public float viewDamping = 3.0f;

    public float viewMinDistance = 3.8f;

    public float viewMinHeight = 0.0f;

    /// <summary>
    /// The selected fixed camera, or -1 for none; Next steps 0, 1, ..., Length-1, then -1, then
    /// back to 0.
    /// </summary>
    private int m_currentFixedCam;

    private Vector3 m_DriverViewAngles;

    public virtual Vector3 getDriverViewAngles()
    {
        return this.m_DriverViewAngles;
    }

    public virtual void Start()
    {
        this.m_currentFixedCam = this.startupFixedCam;
        // A startup index past the end selects none; a negative value also counts as none in Next
        // and Update.
        if (this.m_currentFixedCam >= this.FixedCameras.Length)
            this.m_currentFixedCam = -1;
        for (int i = 0; i < this.FixedCameras.Length; i++)
        {
            this.FixedCameras[i].enabled = false;
        }
        if (this.MirrorLeft)
            this.MirrorLeft.enabled = false;
        if (this.MirrorRight)
            this.MirrorRight.enabled = false;
        if (this.MirrorRear)
            this.MirrorRear.enabled = false;
        if (this.DriverFront) {
            CamFreeView freeView = DriverFront.GetComponent(typeof(CamFreeView)) as CamFreeView;
            if (freeView)
                freeView.enabled = false;
            this.m_DriverViewAngles = this.DriverFront.localEulerAngles;
        }
    }

    public virtual void Next()
    {
        if (this.FixedCameras.Length == 0)
            return;
        if (this.m_currentFixedCam >= 0) {
            int previousCam = this.m_currentFixedCam;
            this.m_currentFixedCam = previousCam + 1;
            this.FixedCameras[previousCam].enabled = false;
            // Stepping past the last camera selects none: with three cameras, index 2 becomes 3,
            // which is out of range, so it is set to -1.
            if (this.m_currentFixedCam < this.FixedCameras.Length)
                this.FixedCameras[this.m_currentFixedCam].enabled = this.showFixedCams;
            else
                this.m_currentFixedCam = -1;
        }
        else {
            this.m_currentFixedCam = 0;
            this.FixedCameras[this.m_currentFixedCam].enabled = this.showFixedCams;
        }
    }

    public virtual void Update()
    {
        // Applies showFixedCams again each frame, so changing it affects the selected camera
        // without a call to Next.
        if (this.m_currentFixedCam >= 0) {
            if (this.showFixedCams && !this.FixedCameras[this.m_currentFixedCam].enabled)
                this.FixedCameras[this.m_currentFixedCam].enabled = true;
            if (!this.showFixedCams && this.FixedCameras[this.m_currentFixedCam].enabled)
                this.FixedCameras[this.m_currentFixedCam].enabled = false;
        }
    }

    public virtual void Main()
    {
    }
}
