using UnityEngine;

public class controlHub_AI : MonoBehaviour {
    // The AI rider's throttle, set by PathForAI.
    public float Vertical;
}
