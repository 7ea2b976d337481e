/*
 * Casts a ray along this object's forward each frame and does nothing while loaded level index 2
 * is active. A layer 13 hit adds the frame time to that object's lookSelector timer; once the ray
 * leaves, the last hit object's timer is set back to zero. A layer 14 hit raises whirligig.tRate,
 * otherwise it falls, always kept within 3 to 200.
 */
using UnityEngine;

public class DiveRaycaster : MonoBehaviour
{
    private LayerMask buttonMask;
    private LayerMask whirligigMask;
    private RaycastHit hitInfo;
    private string lastHit;
    private string lastHitParent;
    // Use this for initialization
    void Start()
    {
        buttonMask = 1 << 13;
        whirligigMask = 1 << 14;
        hitInfo = new RaycastHit();
        // "unset" means no button has been hit yet, so the reset branch is skipped until the first
        // hit.
        lastHit = "unset";
        lastHitParent = "unset";
    }


    // Update is called once per frame
    void Update()
    {
        if (Application.loadedLevel == 2)
        {
            return;
        }
        //Draws the forward of the cardboard.
        Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * Mathf.Infinity);
        
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward),
                        out hitInfo, Mathf.Infinity, buttonMask))
        {
            hitInfo.transform.GetComponent<lookSelector>().updateTime(hitInfo.transform.GetComponent<lookSelector>().timeIn + Time.deltaTime);
            lastHit = hitInfo.transform.name;
            lastHitParent = hitInfo.transform.parent.name;
        }
        else if (!lastHit.Equals("unset"))
        {
            // The last button is looked up again by parent and child name on every missed frame,
            // so its timer is set to zero repeatedly, since lastHit keeps its value.
            GameObject.Find(lastHitParent).transform.FindChild(lastHit).GetComponent<lookSelector>().updateTime(0.0f);
        }
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward),
                      out hitInfo, Mathf.Infinity, whirligigMask))
        {
            // Example: with tAcc at 50 and a 0.02 s frame, the rate rises by 1 per frame until it
            // reaches 200.
            whirligig.tRate = Mathf.Clamp(whirligig.tRate + whirligig.tAcc * Time.deltaTime, 3f, 200f);
        }
        else
        {
            whirligig.tRate = Mathf.Clamp(whirligig.tRate - whirligig.tAcc * Time.deltaTime, 3f, 200f);
        }
    }
}
