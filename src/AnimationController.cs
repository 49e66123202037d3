using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps this object's Animator blending toward AnimName.
/// </summary>
public class AnimationController : MonoBehaviour
{

    public string AnimName;

    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the 0.1 s cross-fade to AnimName is requested again each frame.
        anim.CrossFadeInFixedTime(AnimName, 0.1f);
    }
}
