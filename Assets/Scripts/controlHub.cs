/*
 * Caches the tagged player controller object at startup.
 */
using UnityEngine;

public partial class controlHub : MonoBehaviour {
    private void Start() {
        // Null if no active object has this tag.
        PlayerController = GameObject.FindWithTag("PlayerControllers");
    }
}
