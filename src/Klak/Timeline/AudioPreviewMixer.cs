/*
 * Empty behaviour used as the mixer for AudioPreviewTrack's clips.
 */
namespace Klak.Timeline
{
		using System;
		using UnityEngine.Playables;
		using UnityEngine;
		[Serializable]
		class AudioPreviewMixer:PlayableBehaviour
		{	
		}
}
