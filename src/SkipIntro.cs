/*
 * Starts the ads and analytics services, keeps the intro canvas shown with the "Logos" animation
 * playing, and loads the Menu scene on the first touch or left click.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using UnityEngine.Advertisements;

public class SkipIntro : MonoBehaviour {

    [SerializeField]
    private GameObject canvas;
    [SerializeField]
    private GameObject animator;

    /// <summary>
    /// OnGUI can run several times per frame, so both calls repeat on every GUI event while the
    /// component is enabled.
    /// </summary>
    private void OnGUI()
    {
        canvas.SetActive(true);
        animator.GetComponent<Animator>().Play("Logos");
    }

    void Start()
    {
        Advertisement.Initialize("YOUR_ADS_GAME_ID", false);
        UnityAnalytics.StartSDK("YOUR_ANALYTICS_PROJECT_ID");
    }

    void Update()
    {
        // Touches are read only on these mobile platforms.
        if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // Returning stops the mouse check below from requesting a second load in the
                    // same frame.
                    Application.LoadLevel("Menu");
                    return;
                }
            }
        }
        // This check runs on every platform.
        if (Input.GetMouseButtonDown(0))
        {
            Application.LoadLevel("Menu");

        }
    }
}
