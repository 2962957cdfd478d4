// Stand-in for the Unity engine's renderers, sprites, text, audio, camera and gizmos. Nothing is
// drawn or heard: each keeps the state the scripts set, for the host to read.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect textureRect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
			new Sprite { texture = texture, textureRect = rect };
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		[NonSerialized] bool playing;

		public bool isPlaying => playing;
		public void Play() => playing = true;
		public void Stop() => playing = false;
	}

	public class CanvasRenderer : Component
	{
		float alpha = 1;

		public float GetAlpha() => alpha;
		public void SetAlpha(float value) => alpha = value;
	}

	// Orthographic: orthographicSize is half the view's height in world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 1080, pixelHeight = 1920;

		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in PlayerLoop.objects)
					if (gameObject.tag == "MainCamera" && gameObject.activeInHierarchy)
						return gameObject.GetComponent<Camera>();
				return null;
			}
		}

		float unitsPerPixel => orthographicSize * 2 / pixelHeight;

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (point.x - pixelWidth / 2f) * unitsPerPixel, eye.y + (point.y - pixelHeight / 2f) * unitsPerPixel, eye.z + point.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 eye = transform.position;
			return new Vector3((point.x - eye.x) / unitsPerPixel + pixelWidth / 2f, (point.y - eye.y) / unitsPerPixel + pixelHeight / 2f, point.z - eye.z);
		}
	}

	// There is no renderer, so gizmos draw nothing.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}
}
