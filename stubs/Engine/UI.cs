// Stand-in for Unity's uGUI components (UnityEngine.UI) and RectTransform: plain data the host prints.
using System;

namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
	}
}

namespace UnityEngine.UI
{
	/// <summary>Adding one gives the object a RectTransform, as in Unity.</summary>
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1;
	}

	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
		public Texture mainTexture => texture;
		public void SetNativeSize() { if (texture) rectTransform.sizeDelta = new Vector2(texture.width, texture.height); }
	}

	public class Slider : Behaviour
	{
		float v;
		/// <summary>Kept in the default range 0..1.</summary>
		public float value { get => v; set => v = Mathf.Clamp01(value); }
	}

	public class Toggle : Behaviour
	{
		public bool isOn { get; set; }
	}
}
