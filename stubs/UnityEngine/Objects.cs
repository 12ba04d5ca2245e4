// Stand-in for the Unity engine, which is not rebuilt: its objects and components, with only the members that the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.localRotation = rotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components)
				if (!(component is Transform)) {
					Component copy = (Component)component.MemberwiseClone();
					copy.gameObject = clone;
					clone.components.Add(copy);
				}
			Console.WriteLine("instantiated " + clone.name + " at " + position);
			return clone;
		}

		public static void Destroy(Object obj) {
			if (!(obj is GameObject go))
				return;
			go.destroyed = true;
			Engine.objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Destroy(child.gameObject);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		public override string ToString() => name;
	}

	public class GameObject : Object {
		public Transform transform;
		public List<Component> components = new List<Component>();
		public bool activeSelf = true;
		internal bool kept, destroyed;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// A name with slashes is a path that ends at the object, such as "Button/Title/Play".
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && ("/" + go.Path()).EndsWith("/" + name))
					return go;
			return null;
		}

		string Path() => transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name;
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Step(new Engine.Routine { owner = this, body = routine });
		}

		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			set { parentTransform = value; value.children.Add(this); }
		}

		public Transform GetChild(int index) => children[index];
	}

	public class Collider : Behaviour { }

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class Animator : Behaviour {
		public Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetTrigger(string parameter) => Set(parameter, true);

		public void SetBool(string parameter, bool value) => Set(parameter, value);

		public void SetInteger(string parameter, int value) => Set(parameter, value);

		void Set(string parameter, object value) {
			parameters[parameter] = value;
			Console.WriteLine(name + " animator: " + parameter + " = " + value);
		}
	}

	public class AudioSource : Behaviour {
		public float pitch = 1;
		public float volume = 1;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
			Console.WriteLine(name + " plays at pitch " + pitch);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object {
		public int width, height;
		byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		public void ReadPixels(Rect source, int destX, int destY) {
			int columns = Math.Min((int)source.width, width - destX) * 3;
			for (int row = 0; row < Math.Min((int)source.height, height - destY); row++)
				Array.Copy(Screen.frame, (((int)source.y + row) * Screen.width + (int)source.x) * 3, pixels, ((destY + row) * width + destX) * 3, columns);
		}

		public void Apply() { }

		public byte[] EncodeToPNG() {
			MemoryStream stream = new MemoryStream();
			new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, stream);
			return stream.ToArray();
		}
	}
}
