/*
 * Restarts facial-animation timelines chosen by the TargetNamesent key. "001" drives the mouth and
 * eyes directors together, "002" to "005" each drive one face director, and any other key does
 * nothing. Each chosen director is rewound, stopped and evaluated before Play is called.
 */
using UnityEngine;
using UnityEngine.Playables;
public class TimelineController : MonoBehaviour
{
        public string TargetNamesent;

        public PlayableDirector mouth1timeline;
        public PlayableDirector eyes1timeline;
        public PlayableDirector face2timeline;
        public PlayableDirector face3timeline;
        public PlayableDirector face4timeline;
        public PlayableDirector face5timeline;
    
    public void PlayTimeline()
    {
        if (TargetNamesent == "001")
        {
            // Evaluate applies the director's time to the scene without playing, so the rewound
            // start pose shows at once, even when the director was mid-play.
            mouth1timeline.time = 0;
            mouth1timeline.Stop();
            mouth1timeline.Evaluate();
            
            eyes1timeline.time = 0;
            eyes1timeline.Stop();
            eyes1timeline.Evaluate();

            // Both directors are reset before either plays, so the mouth and eyes start on the
            // same frame.
            mouth1timeline.Play();
            eyes1timeline.Play();
        }

        else if (TargetNamesent == "002")
        {
            face2timeline.time = 0;
            face2timeline.Stop();
            face2timeline.Evaluate();

            face2timeline.Play();
        }

        else if (TargetNamesent == "003")
        {
            face3timeline.time = 0;
            face3timeline.Stop();
            face3timeline.Evaluate();

            face3timeline.Play();
        }

        else if (TargetNamesent == "004")
        {
            face4timeline.time = 0;
            face4timeline.Stop();
            face4timeline.Evaluate();

            face4timeline.Play();
        }

        else if (TargetNamesent == "005")
        {
            face5timeline.time = 0;
            face5timeline.Stop();
            face5timeline.Evaluate();

            face5timeline.Play();
        }

        
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
