// Stand-in for the Unity engine: components that hold state for the scripts (nothing draws or
// plays), the Rigidbody2D that the frame moves, and the UI and event system types.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 size;
		public string sortingLayerName = "Default";
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>
	/// Records the state played and the integer parameters set.
	/// </summary>
	public class Animator : Behaviour
	{
		public string state;
		readonly Dictionary<string, int> _integers = new Dictionary<string, int>();

		public void Play(string stateName) { state = stateName; }
		public void SetInteger(string name, int value) { _integers[name] = value; }
		public int GetInteger(string name) { return _integers.TryGetValue(name, out int v) ? v : 0; }
	}

	/// <summary>
	/// Counts its plays.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public int plays;

		public void Play() { plays++; }
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D { }

	/// <summary>
	/// Each frame moves its transform by velocity times the frame's time; no gravity, no collisions.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}
}
