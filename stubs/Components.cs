// Stand-in for the Unity engine (UnityEngine), not Unity's code: the values and plain components the
// scripts use. Physics, navigation, animation and sound are not simulated; what a player would see or
// hear is printed, one line each.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public class Collider : Behaviour { }

	public class CapsuleCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Animator : Behaviour
	{
		public void Play(string stateName) => Engine.Print($"[anim] {name} plays {stateName}");
	}

	public class NavMeshAgent : Behaviour { }

	public class CanvasGroup : Component
	{
		public float alpha = 1;
		public bool interactable = true;
	}

	/// <summary>A named blank.</summary>
	public sealed class Sprite : Object { }

	/// <summary>A named blank of a length in seconds.</summary>
	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	/// <summary>
	/// Plays nothing: prints what it would play, and is playing until the clip's length has passed in real time.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1;
		[NonSerialized] double playingUntil;

		public bool isPlaying => Time.real < playingUntil - 1e-6;
		public void Play() => Sound(clip);
		public void PlayOneShot(AudioClip clip) => Sound(clip);

		public void Stop()
		{
			if (isPlaying)
				Engine.Print($"[audio] {name} stops");
			playingUntil = 0;
		}

		void Sound(AudioClip sound)
		{
			if (!sound)
				return;
			playingUntil = Time.real + sound.length;
			Engine.Print($"[audio] {name} plays {sound.name}{(mute ? " (muted)" : "")}");
		}
	}
}
