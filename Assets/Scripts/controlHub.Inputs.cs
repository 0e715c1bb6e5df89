using UnityEngine;

public partial class controlHub {
    // The player's throttle; 0 with the rear brake on stops the bike.
    public float Vertical;
    public bool rearBrakeOn;
    // The on-screen controls, found by their tag in Start.
    public GameObject PlayerController;
}
