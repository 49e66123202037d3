using UnityEngine;
using Vuforia;

/// <summary>
/// Sits on each image target and, when the camera finds it, hands the target's name to the controllers
/// on ScriptManager, so Play starts that lesson.
/// </summary>
public class TargetController : MonoBehaviour, ITrackableEventHandler
{
    private TrackableBehaviour mTrackableBehaviour;

    // Start is called before the first frame update
    void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        mTrackableBehaviour.RegisterTrackableEventHandler(this);
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED ||
            newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            GameObject scriptManager = GameObject.Find("ScriptManager");
            scriptManager.GetComponent<MainController>().TargetNamesent = mTrackableBehaviour.TrackableName;
            scriptManager.GetComponent<SubtitleController>().TargetNamesent = mTrackableBehaviour.TrackableName;
            scriptManager.GetComponent<TimelineController>().TargetNamesent = mTrackableBehaviour.TrackableName;
        }
    }
}
