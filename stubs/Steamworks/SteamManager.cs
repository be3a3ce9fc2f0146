// Stand-in for the SteamManager script that Steamworks.NET projects carry (global namespace):
// the stand-in's store client is always running, so Initialized is true.
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    public static bool Initialized
    {
        get { return true; }
    }
}
