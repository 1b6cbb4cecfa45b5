// Stand-in for UnityEngine, the engine (not here): the built-in components the game's scripts use,
// holding their values; nothing is drawn, played or simulated.
namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;

		public void Play() {
			Debug.Log("[sound] " + (clip == null ? "none" : clip.name));
		}
	}

	public class Material : Object {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer {
		public Color color = new Color(1, 1, 1);
	}

	public class Sprite : Object {
	}

	// AddForce changes the velocity (mass 1, over one fixed step of 0.02 s); no gravity, no collisions
	public class Rigidbody2D : Component {
		public Vector2 velocity;

		public void AddForce(Vector2 force) {
			velocity = velocity + force * 0.02f;
		}
	}

	public class Collider2D : Behaviour {
	}

	public class ParticleSystem : Component {
		public int emitted;

		public void Emit(int count) {
			emitted += count;
		}
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1;
	}
}
