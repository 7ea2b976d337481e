using UnityEngine;

public class fadeout : MonoBehaviour
{
    float alpha; //Current cube alpha level
    float alphaCounter; //Counter for the alpha fade out
    float alphaToOut = 3f; //Time to view the cube before the scene finishes

    // Use this for initialization
    void Start()
    {
        gameObject.renderer.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

        float yaw = OrientationMaster.orientation.eulerAngles.y;
        // eulerAngles yaw runs 0 to 360, so 90 to 270 means facing backwards.
        if (yaw > 90 && yaw < 270)
        {
            alphaCounter = alphaCounter + Time.deltaTime;
        } //If the player is looking behind them do this
        else
        {
            alphaCounter = 0;
        } //Else go back to front-facing
        // Never hidden again; a zero counter makes it transparent.
        if (alphaCounter != 0)
        {
            gameObject.renderer.enabled = true;
        }
        // 1.5 s behind gives alpha 0.5.
        gameObject.renderer.material.color = new Color(0f, 0f, 0f, alphaCounter / alphaToOut);
        if (alphaCounter > alphaToOut)
        {
            GameMaster.resetGame();
            Application.LoadLevel(1);
        }
    }
}
