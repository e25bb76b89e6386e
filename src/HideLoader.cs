using UnityEngine;

/// <summary>
/// Deactivates its own GameObject, so the loader must live on it.
/// </summary>
public class HideLoader : MonoBehaviour
{
    // Hides the loader once a level has been loaded
    void OnLevelWasLoaded()
    {
        // Deactivation disables this component too, so later loads won't re-hide.
        gameObject.SetActive(false);
    }
}
