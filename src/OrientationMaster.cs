using UnityEngine;

public class OrientationMaster : MonoBehaviour
{
    public static Quaternion orientation; //For hands
    public static Quaternion uncenteredOrientation; //For internal vision
    public static Vector3 centerOrientation;
    public static float yawCorrection;
    public static float yawPerSec;
    public static float moveDebug;
    public static float rollDebug;
    public static float yawDebug;
    bool firstFrame = true;

    // Use this for initialization
    void Start()
    {
        orientation = Quaternion.identity;
        Input.gyro.enabled = true;
        moveDebug = 0f;
        rollDebug = 0f;
        yawDebug = 0f;
        yawCorrection = 0f;
        // -1000 marks no saved calibration, which leaves drift correction at zero.
        yawPerSec = PlayerPrefs.GetFloat("calibration", -1000f);
        if (yawPerSec == -1000f)
        {
            yawPerSec = 0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Correction grows steadily; yawPerSec 2 over 5 s gives -10.
        yawCorrection -= (yawPerSec * Time.deltaTime);
        // The device's rotation less the drift, then turned so the recentred direction is yaw 0.
        uncenteredOrientation = Quaternion.Euler(0f, yawCorrection, 0f) * Input.gyro.attitude;
        orientation = Quaternion.Euler(0f, -centerOrientation.y, 0f) * uncenteredOrientation;
    }
}
