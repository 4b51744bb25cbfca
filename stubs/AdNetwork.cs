// Stand-in for the ad network the game calls (ads are not rebuilt): it only logs where an ad would show.
using UnityEngine;

public class AdNetwork
{
    public static void showChartboost(string location)
    {
        Debug.Log("AdNetwork: an ad would be shown at " + location);
    }
}
