using UnityEngine;

public class controlHub_AI : MonoBehaviour { }
