/*
 * Rotates this object by dragging one finger, only while FreeCamera.cameraSwitchCount is 4 and
 * BoundCam is off. The angles at touch start are stored, and each move adds the drag offset to
 * them, so the view follows the finger from where it began.
 */
using UnityEngine;

public class TouchCamera1 : MonoBehaviour
{
    public RCC_Camera FreeCamera;

    Vector2?[] oldTouchPositions = {
                                          null,
                                          null
                                  };
    Vector2 oldTouchVector;
    float oldTouchDistance;


    public bool BoundCam;
    // Use this for initialization
    void Start()
    {
        xAngle = 0; //Initial Rotation
        yAngle = 32; //Initial Rotation
        transform.rotation = Quaternion.Euler(yAngle, xAngle, 0);
    }

    Vector3 firstpoint, secondpoint;
    float xAngle, yAngle;
    float xAngTemp, yAngTemp;

    // Update is called once per frame
    void Update()
    {
        if (FreeCamera.cameraSwitchCount == 4)
        {

            if (!BoundCam)
            {
                if (Input.touchCount == 0)
                {
                    oldTouchPositions[0] = null;
                    oldTouchPositions[1] = null;
                }
                else
                {
                    // Only touch 0 is read; a second finger neither rotates the view nor resets
                    // the start point.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        firstpoint = Input.GetTouch(0).position;
                        xAngTemp = xAngle;
                        yAngTemp = yAngle;
                    }

                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        secondpoint = Input.GetTouch(0).position;
                        //Mainly, about rotate camera. For example, for Screen.width rotate 180 degree
                        xAngle = xAngTemp + (secondpoint.x - firstpoint.x) * 180 / Screen.width;
                        // A full screen-height drag turns pitch by 90 degrees, and dragging upward
                        // lowers it. With height 1920, a 960-pixel upward drag from pitch 32 gives
                        // -13. Neither angle is clamped.
                        yAngle = yAngTemp - (secondpoint.y - firstpoint.y) * 90 / Screen.height;

                        //Rotate camera around Target
                        transform.rotation = Quaternion.Euler(yAngle, xAngle, 0);
                    }
                }
            }
        }

    }
}
