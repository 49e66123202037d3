// A plain stand-in for Unity's Playables and Timeline (UnityEngine.Playables, UnityEngine.Timeline), written
// from how the scripts in src/ call them; it is not Unity's code. A director prints when it plays or stops,
// and a track what it builds when its timeline plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Playables
{
    public class PlayableDirector : Component
    {
        bool playing;

        /// <summary>Where the timeline is, in seconds.</summary>
        public double time { get; set; }
        public PlayableAsset playableAsset { get; set; }
        public PlayableGraph playableGraph { get; private set; }

        /// <summary>Builds the graph of playableAsset, then plays it.</summary>
        public void Play()
        {
            if (playableAsset != null)
            {
                playableGraph = new PlayableGraph();
                playableGraph.roots.Add(playableAsset.CreatePlayable(playableGraph, gameObject));
            }
            playing = true;
            Engine.Print(name + " timeline plays");
        }

        public void Stop()
        {
            if (!playing)
                return;
            playing = false;
            Engine.Print(name + " timeline stops");
        }

        /// <summary>Poses the timeline at time; nothing here draws the pose.</summary>
        public void Evaluate()
        {
        }
    }

    public abstract class PlayableAsset : Object
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
    }

    public class PlayableBehaviour
    {
        internal PlayableBehaviour Copy() => (PlayableBehaviour)MemberwiseClone();
    }

    public class PlayableGraph
    {
        internal readonly List<Playable> roots = new List<Playable>();
        public Playable GetRootPlayable(int index) => roots[index];
    }

    public class Playable
    {
        internal readonly Playable[] inputs;
        internal readonly PlayableBehaviour behaviour;

        internal Playable(int inputCount, PlayableBehaviour behaviour)
        {
            inputs = new Playable[inputCount];
            this.behaviour = behaviour;
        }

        public int GetInputCount() => inputs.Length;
        public Playable GetInput(int inputPort) => inputs[inputPort];
    }

    public class ScriptPlayable<T> : Playable where T : PlayableBehaviour, new()
    {
        ScriptPlayable(int inputCount, T behaviour) : base(inputCount, behaviour)
        {
        }

        public static ScriptPlayable<T> Create(PlayableGraph graph, int inputCount = 0) => new ScriptPlayable<T>(inputCount, new T());

        /// <summary>The playable holds its own copy of template's fields.</summary>
        public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount = 0) =>
            new ScriptPlayable<T>(inputCount, (T)template.Copy());

        public T GetBehaviour() => (T)behaviour;
    }
}

namespace UnityEngine.Timeline
{
    using UnityEngine.Playables;

    /// <summary>A director's timeline: its tracks.</summary>
    public class TimelineAsset : PlayableAsset
    {
        public readonly List<TrackAsset> tracks = new List<TrackAsset>();

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var timeline = new Playable(tracks.Count, null);
            for (int i = 0; i < tracks.Count; i++)
                timeline.inputs[i] = tracks[i].CreatePlayable(graph, owner);
            return timeline;
        }
    }

    public class TrackAsset : PlayableAsset
    {
        /// <summary>The assets of the track's clips.</summary>
        public readonly List<PlayableAsset> clips = new List<PlayableAsset>();

        public virtual Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount) => new Playable(inputCount, null);

        /// <summary>Builds the track's mixer, one input per clip, and each clip's playable into it.</summary>
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            Playable mixer = CreateTrackMixer(graph, owner, clips.Count);
            for (int i = 0; i < clips.Count; i++)
                mixer.inputs[i] = clips[i].CreatePlayable(graph, owner);
            Engine.Print($"{owner.name} builds {GetType().Name}: {Kind(mixer)} with {mixer.GetInputCount()} input(s); "
                + string.Join(", ", clips.Select((c, i) => $"{c.GetType().Name} clip: {Kind(mixer.inputs[i])}")));
            return mixer;
        }

        static string Kind(Playable p) => p.behaviour?.GetType().Name ?? "Playable";
    }

    public interface ITimelineClipAsset
    {
        ClipCaps clipCaps { get; }
    }

    [Flags]
    public enum ClipCaps
    {
        None = 0,
        ClipIn = 4
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackColor : Attribute
    {
        public TrackColor(float r, float g, float b)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TrackClipType : Attribute
    {
        public TrackClipType(Type clipClass)
        {
        }
    }
}
