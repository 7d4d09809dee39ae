/*
 * Reports the application's version string once, as an Application_Version analytics event, when
 * the object starts.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class YP_VersionNumber : MonoBehaviour
{
    void Start()
    {
        Analytics.CustomEvent("Application_Version", new System.Collections.Generic.Dictionary<string, object>
            {
                { "Version", Application.version }
            });
    }
}
