// Stand-in for the Facebook SDK's login controller, the FBController prefab: on waking it starts the SDK's
// UnityFacebookSDKPlugin object, kept across scenes, as the SDK's start-up does. Sign-in is not rebuilt: no login
// ever completes, so no Facebook bonus is given.
using UnityEngine;

public class FBController : MonoBehaviour
{
    void Awake()
    {
        if (GameObject.Find("UnityFacebookSDKPlugin") == null)
        {
            DontDestroyOnLoad(new GameObject("UnityFacebookSDKPlugin"));
        }
    }
}
