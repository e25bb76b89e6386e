/*
 * Shows a smoothed frame rate in a UI text, coloured red below 30 FPS.
 */
using UnityEngine;

using UnityEngine.UI;

public class ShowFPS : MonoBehaviour
{
    float deltaTime = 0.0f;
    
    public Text FPS;

    void Update()
    {
        float fps = 1.0f / deltaTime;

        // Each frame adds 10% of the gap. For example, 0.02 with a 0.03 frame becomes 0.021.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

        if(fps < 30)
        {
            FPS.color = Color.red;
        }
        else
        {
            FPS.color = Color.white;
        }

        // The "0" format rounds, so 59.6 shows as "60 FPS".
        FPS.text = fps.ToString("0" + " FPS");
    }
}
