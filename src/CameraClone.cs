/*
 * Keeps this camera matched to the Camera on its parent object. Start looks up both cameras once.
 * Every Update, also in the editor through ExecuteInEditMode, copies projection mode, field of
 * view and clip planes from the parent, and pins the local position and rotation to zero and
 * identity. If either camera was missing at Start, syncing does nothing, and the lookup is not
 * repeated later.
 */
using UnityEngine;

/// <summary>
/// Makes background camera behave as a master camera attachment - must be a parent
/// </summary>
[ExecuteInEditMode]
[RequireComponent (typeof (Camera))]
public class CameraClone : MonoBehaviour
{
    private Camera masterCamera;    // camera for using as an source
    private Camera thisCamera;

    private void Start ()
    {
        masterCamera = null;
        if (transform.parent != null)
        {
            masterCamera = transform.parent.GetComponent<Camera>();
            if (masterCamera == null)
            {
                DT.LogWarning("Not found masterCamera for '" + gameObject.name + "'");
            }
        }
        else
        {
            DT.LogWarning("Not found parent");
        }

        thisCamera = GetComponent<Camera>();
        if (thisCamera == null)
        {
            DT.LogWarning("Not found Camera component for '" + gameObject.name + "'");
        }
    }


    private void Update ()          // just to update properties always
    {
        SyncWithMasterCamera();
    }

    private void SyncWithMasterCamera()
    {
        if (thisCamera == null || masterCamera == null)
        {
            return;
        }
        // Each property is written only when it differs from the parent's value.
        if (thisCamera.orthographic != masterCamera.orthographic)
        {
            thisCamera.orthographic = masterCamera.orthographic;
        }
        if (thisCamera.fieldOfView != masterCamera.fieldOfView)
        {
            thisCamera.fieldOfView = masterCamera.fieldOfView;
        }
        if (thisCamera.nearClipPlane != masterCamera.nearClipPlane)
        {
            thisCamera.nearClipPlane = masterCamera.nearClipPlane;
        }
        if (thisCamera.farClipPlane != masterCamera.farClipPlane)
        {
            thisCamera.farClipPlane = masterCamera.farClipPlane;
        }
        // With a zero offset and identity rotation, this camera sees from exactly the parent
        // camera's pose.
        if (transform.localPosition != Vector3.zero)
        {
            transform.localPosition = Vector3.zero;
        }
        if (transform.localRotation != Quaternion.identity)
        {
            transform.localRotation = Quaternion.identity;
        }
    }
}
