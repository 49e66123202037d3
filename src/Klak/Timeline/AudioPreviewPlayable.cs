/*
 * Per-clip behaviour template holding only an AudioClip reference.
 */
namespace Klak.Timeline
{
		using System;
		using UnityEngine.Playables;
		using UnityEngine;
		[Serializable]
		public class AudioPreviewPlayable : PlayableBehaviour
		{
				public AudioClip clip;
		}
}
