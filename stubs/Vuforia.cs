// A plain stand-in for Vuforia, written from how the scripts in src/ call it; it is not Vuforia's code.
// The device's torch prints when it is switched.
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
    }
}
