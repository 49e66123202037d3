/*
 * Timeline track, tinted reddish in the editor, that accepts AudioPreview clips and mixes them
 * through an AudioPreviewMixer with one input per clip.
 */
namespace Klak.Timeline
{
		using UnityEngine;
		using UnityEngine.Playables;
		using UnityEngine.Timeline;
		[TrackColor (0.8f, 0.3f, 0.4f)]
		[TrackClipType (typeof(AudioPreview))]
		public class AudioPreviewTrack : TrackAsset
		{
				public override Playable CreateTrackMixer (PlayableGraph graph, UnityEngine.GameObject go, int inputCount)
				{
						return ScriptPlayable<AudioPreviewMixer>.Create (graph, inputCount);
				}
		}
}
