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
    }
}
