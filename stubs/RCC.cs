// Stand-in for the car-controller asset (RCC_*): no car physics here, only the fields and the call
// that src/ uses, kept for the camera and the car as the asset would.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public int cameraSwitchCount;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool repairNow;
}

public class RCC_CameraConfig : MonoBehaviour
{
    public float height;
    public float distance;

    public void SetCamera(float height, float distance)
    {
        this.height = height;
        this.distance = distance;
    }
}
