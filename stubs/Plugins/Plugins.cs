// Stand-ins for the outside packages that GamePlay.cs names and that can't be had here:
// - EZParallax, a parallax scroller: GamePlay only enables it, so it scrolls nothing.
// - GoogleAnalyticsV3, the analytics plug-in: LogScreen writes the screen's name with Debug.Log
//   and sends nothing.
// - CurvedWorld, CurvedWorld.Example and VacuumShaders.CurvedWorld, a curved-world shader package
//   of which nothing is used: empty namespaces.
using UnityEngine;

public class EZParallax : MonoBehaviour
{
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title)
    {
        Debug.Log("Analytics screen: " + title);
    }
}

namespace CurvedWorld.Example
{
}

namespace VacuumShaders.CurvedWorld
{
}
