using UnityEngine;

public partial class MainUpdate : MonoBehaviour
{
    /// <summary>
    /// Countdown before the in-game time changes; starts at 240.
    /// </summary>
    private int TimeChangeCD = 240;
    /// <summary>
    /// Step applied to the countdown each update.
    /// </summary>
    private int TimeChangeCDAdd = 1;
}
