// A plain stand-in for Vuforia, written from how the scripts in src/ call it; it is not Vuforia's code.
// The device's torch prints when it is switched; the player tells the camera which image target it sees.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
    public class CameraDevice
    {
        public static CameraDevice Instance { get; } = new CameraDevice();

        public bool SetFlashTorchMode(bool on)
        {
            Engine.Print(on ? "torch on" : "torch off");
            return true;
        }

        /// <summary>The camera finds the scene's image target of that name and loses the one it had;
        /// false when the scene holds no such target.</summary>
        public bool Sees(string targetName)
        {
            List<TrackableBehaviour> targets = Engine.Behaviours().OfType<TrackableBehaviour>().ToList();
            if (!targets.Any(t => t.TrackableName == targetName))
                return false;
            foreach (TrackableBehaviour t in targets)
                t.Change(t.TrackableName == targetName ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NO_POSE);
            return true;
        }
    }

    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    /// <summary>An image target; its handlers hear each change of its status.</summary>
    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { NO_POSE, LIMITED, DETECTED, TRACKED, EXTENDED_TRACKED }

        readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
        Status status;
        public string TrackableName;

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler) => handlers.Add(handler);

        internal void Change(Status next)
        {
            if (next == status)
                return;
            Status previous = status;
            status = next;
            Engine.Print($"camera {(next == Status.NO_POSE ? "loses" : "finds")} {TrackableName}");
            foreach (ITrackableEventHandler handler in handlers)
                handler.OnTrackableStateChanged(previous, next);
        }
    }
}
