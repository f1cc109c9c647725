// Stand-in for Unity's engine assets and render components: textures, sprites, materials, renderers, lights, particles, animator. They keep what is set; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		// Nothing is drawn, so the screen has no pixels to read.
		public void ReadPixels(Rect source, int destX, int destY) {}
		public void Apply() {}
		// A valid blank 1x1 PNG.
		public byte[] EncodeToPNG() { return Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="); }
		// Size from a PNG header, else Unity's 8x8 error texture.
		internal static Texture2D FromBytes(byte[] b)
		{
			if (b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
				return new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
			return new Texture2D(8, 8);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, string name = "Sprite") { return new Sprite { texture = texture, rect = rect, name = name }; }
	}

	public class Material : Object
	{
		internal Renderer owner;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; colors = new Dictionary<string, Color>(source.colors); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string prop, Color c) { colors[prop] = c; }
		public Color GetColor(string prop) { Color c; return colors.TryGetValue(prop, out c) ? c : Color.white; }
	}

	// material gives this renderer its own copy of the shared material, as Unity does.
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		public Material material
		{
			get
			{
				if (sharedMaterial == null || sharedMaterial.owner != this)
					sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
				sharedMaterial.owner = this;
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
		public Material[] materials
		{
			get { return new[] { material }; }
			set { sharedMaterial = value.Length > 0 ? value[0] : null; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class Light : Behaviour { public Color color = Color.white; }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public struct AnimatorStateInfo
	{
		public float length;
	}

	// Keeps parameters; a state lasts one second.
	public class Animator : Behaviour
	{
		Dictionary<string, object> pars = new Dictionary<string, object>();
		public bool applyRootMotion;
		public void SetBool(string n, bool v) { pars[n] = v; }
		public bool GetBool(string n) { object v; return pars.TryGetValue(n, out v) && (bool)v; }
		public void SetFloat(string n, float v, float dampTime, float deltaTime) { pars[n] = v; }
		public float GetFloat(string n) { object v; return pars.TryGetValue(n, out v) ? (float)v : 0; }
		public void SetTrigger(string n) { pars[n] = true; }
		public void SetLayerWeight(int layer, float w) { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo { length = 1 };
		}
	}
}
