using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps this object's Animator blending toward AnimName.
/// </summary>
public class AnimationController : MonoBehaviour
{

    public string AnimName;

    private Animator anim;
    private string playing;
    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Cross-fades only when AnimName changes, so the state plays on instead of restarting each frame.
        if (AnimName != playing)
        {
            anim.CrossFadeInFixedTime(AnimName, 0.1f);
            playing = AnimName;
        }
    }

    // The Animator resets when its object is hidden, so cross-fade again once it is shown.
    void OnEnable()
    {
        playing = null;
    }
}
