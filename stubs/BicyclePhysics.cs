// Stand-in for the third-party bicycle physics asset, which can't be had here: the pedals take the
// two stunt messages that PathForAI sends, and the drive moves an AI bike along its facing by its
// throttle, at up to TopSpeed units a second.
using UnityEngine;

public class BicyclePedals : MonoBehaviour
{
    void StuntBunnyHope() { Debug.Log(name + ": StuntBunnyHope"); }
    void StuntBackFlip360() { Debug.Log(name + ": StuntBackFlip360"); }
}

public class BicycleDrive : MonoBehaviour
{
    public float TopSpeed = 10;

    void FixedUpdate()
    {
        transform.Translate(0, 0, GetComponent<controlHub_AI>().Vertical * TopSpeed * Time.deltaTime);
    }
}
