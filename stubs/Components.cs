// Stand-in for the engine's scene parts (UnityEngine): transform, art, sound, animation, effects and
// the screen-space picking of colliders. Nothing is drawn or played; each part keeps its state and
// describes it for the snapshot.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		public virtual void Rotate(float x, float y, float z)
		{
			eulerAngles = new Vector3((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360);
		}

		/// <summary>Turns a direction by this transform's angles, about z, then x, then y.</summary>
		public virtual Vector3 TransformDirection(Vector3 direction)
		{
			return turn(turn(turn(direction, 2, eulerAngles.z), 0, eulerAngles.x), 1, eulerAngles.y);
		}

		static Vector3 turn(Vector3 v, int axis, float degrees)
		{
			float c = (float)Math.Cos(degrees * Math.PI / 180), s = (float)Math.Sin(degrees * Math.PI / 180);
			if (axis == 0) return new Vector3(v.x, c * v.y - s * v.z, s * v.y + c * v.z);
			if (axis == 1) return new Vector3(c * v.x + s * v.z, v.y, c * v.z - s * v.x);
			return new Vector3(c * v.x - s * v.y, s * v.x + c * v.y, v.z);
		}

		public override string describe()
		{
			return eulerAngles.x == 0 && eulerAngles.y == 0 && eulerAngles.z == 0 ? null : "turned " + eulerAngles;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Font : Object
	{
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class Renderer : Component
	{
		public Material material;

		public override string describe()
		{
			return "material " + material.name + " " + material.color;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;

		public override string describe()
		{
			return emit ? "effect emits" : null;
		}
	}

	public class LensFlare : Behaviour
	{
		public float brightness;
		public Color color = Color.white;

		public override string describe()
		{
			return string.Format(CultureInfo.InvariantCulture, "light brightness {0:0.##} {1} at {2}", brightness, color, transform.position);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		float play_end = -1f;
		float one_shot_end = -1f;

		public virtual void Play()
		{
			play_end = Time.time + clip.length;
		}

		public virtual void PlayOneShot(AudioClip one_shot)
		{
			one_shot_end = Math.Max(one_shot_end, Time.time + one_shot.length);
			Engine.on_event("sound " + one_shot.name + " once");
		}

		public bool isPlaying { get { return (play_end >= 0 && (loop || Time.time < play_end)) || Time.time < one_shot_end; } }

		public override string describe()
		{
			if (play_end < 0 || !(loop || Time.time < play_end)) return null;
			return string.Format(CultureInfo.InvariantCulture, "sound {0}{1} volume {2:0.##} pitch {3:0.##}", clip.name, loop ? " looping" : "", volume, pitch);
		}
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public string name;
		public int layer;
		public WrapMode wrapMode;
		public float speed = 1f;
		public float time;
		public float length = 1f;
		public bool enabled;
		public List<Transform> mixing_transforms = new List<Transform>();

		public float normalizedTime {
			get { return time / length; }
			set { time = value * length; }
		}

		public virtual void AddMixingTransform(Transform mix, bool recursive)
		{
			mixing_transforms.Add(mix);
		}
	}

	/// <summary>
	/// A state per clip name; a name the scene gave no clip for gets a blank clip of one second.
	/// Starting a state stops the others on its layer.
	/// </summary>
	public class Animation : Behaviour
	{
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) states[name] = new AnimationState { name = name };
				return states[name];
			}
		}

		public virtual void AddClip(AnimationClip clip, string clip_name)
		{
			this[clip_name].length = clip.length;
		}

		public virtual bool Play(string name)
		{
			AnimationState state = this[name];
			foreach (AnimationState other in states.Values.Where(s => s != state && s.layer == state.layer)) stop(other);
			state.enabled = true;
			return true;
		}

		/// <summary>
		/// This stub switches at once through Play and ignores the fade length. Unity fades between
		/// the states over that time.
		/// </summary>
		public virtual void CrossFade(string name, float fade_length)
		{
			Play(name);
		}

		public virtual void CrossFade(string name)
		{
			Play(name);
		}

		public virtual void Blend(string name, float target_weight, float fade_length)
		{
			if (target_weight <= 0) stop(this[name]);
			else this[name].enabled = true;
		}

		public virtual void Stop(string name)
		{
			stop(this[name]);
		}

		static void stop(AnimationState state)
		{
			state.enabled = false;
			state.time = 0;
		}

		/// <summary>Moves each playing state on; Once stops at the end, ClampForever holds there, Loop wraps.</summary>
		public virtual void advance(float seconds)
		{
			foreach (AnimationState state in states.Values.Where(s => s.enabled)) {
				state.time += seconds * state.speed;
				if (state.time < state.length) continue;
				if (state.wrapMode == WrapMode.Loop) state.time %= state.length;
				else if (state.wrapMode == WrapMode.ClampForever) state.time = state.length;
				else stop(state);
			}
		}

		public override string describe()
		{
			List<string> playing = states.Values.Where(s => s.enabled).Select(s => string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##})", s.name, s.normalizedTime)).ToList();
			return playing.Count == 0 ? null : "animation " + string.Join(", ", playing);
		}
	}

	/// <summary>A collider is picked where its screen_area, set by the scene, holds the screen point.</summary>
	public class Collider : Component
	{
		public Rect screen_area;
	}

	public class CharacterController : Collider
	{
		public float ground_height;

		public bool isGrounded { get { return transform.position.y <= ground_height; } }

		public virtual void Move(Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			if (position.y < ground_height) position.y = ground_height;
			transform.position = position;
		}

		public override string describe()
		{
			return isGrounded ? null : string.Format(CultureInfo.InvariantCulture, "in the air, {0:0.##} above the ground", transform.position.y - ground_height);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// In this stub, a scene with no object tagged MainCamera throws here, since FindWithTag
		/// returns null. Unity's Camera.main returns null instead.
		/// </summary>
		public static Camera main { get { return GameObject.FindWithTag("MainCamera").GetComponent<Camera>(); } }

		/// <summary>
		/// This stub's ray simply carries the screen point as its origin. Unity returns a
		/// world-space ray cast from the camera through that point.
		/// </summary>
		public virtual Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = position };
		}
	}

	public static class Physics
	{
		/// <summary>
		/// This stub takes the first collider on an active object whose screen_area holds the
		/// point, regardless of depth. Unity casts the ray through world geometry and reports the
		/// nearest hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { collider = Engine.active_components().OfType<Collider>().FirstOrDefault(c => c.screen_area.Contains(ray.origin)) };
			return hit.collider != null;
		}
	}
}
