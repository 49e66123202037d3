/*
 * Timeline clip asset: its clips support clip-in offsets, and each builds a script playable from
 * the serialized AudioPreviewPlayable template.
 */
namespace Klak.Timeline
{
		using System;
		using UnityEngine;
		using UnityEngine.Playables;
		using UnityEngine.Timeline;
		[Serializable]
		public class AudioPreview : PlayableAsset, ITimelineClipAsset
		{
				public AudioPreviewPlayable template = new AudioPreviewPlayable ();
		
				public ClipCaps clipCaps {
						// ClipIn lets a clip start partway into its content.
						get { return ClipCaps.ClipIn; }
				}
		
				public override Playable CreatePlayable (PlayableGraph graph, GameObject go)
				{
						return ScriptPlayable<AudioPreviewPlayable>.Create (graph, template);
				}
		}
}
