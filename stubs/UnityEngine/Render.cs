// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): cameras, renderers, texts, images and sound.
// Nothing is drawn or heard: these hold their values; AudioSource writes "audio: play NAME" for each clip it starts.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		public Ray ScreenPointToRay(Vector3 pos) => new Ray(
			transform.position + transform.right * ((pos.x - Screen.width / 2f) / 100) + transform.up * ((pos.y - Screen.height / 2f) / 100),
			transform.forward);
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		// the size the host gives the art this renderer draws, before the object's scale
		public Vector3 size { get; set; } = Vector3.one;
		public Material material { get; set; } = new Material();
		public Bounds bounds => new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			Console.WriteLine("audio: play " + clip.name);
		}

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) Console.WriteLine("audio: play " + clip.name);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Image : Behaviour { }
}
