// Stand-in for the Unity engine (UnityEngine), not the engine: the objects and components that the game's scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		public override string ToString() => name;
	}

	public class Texture : Object { }
	public class GUISkin : Object { }

	public class GUIStyle {
		public string name;
		public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Unity's parameterless form skips inactive objects; this one returns components of
		/// inactive ones as well.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component =>
			components.OfType<T>().Concat(transform.children.SelectMany(f => f.gameObject.GetComponentsInChildren<T>())).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Collider collider => GetComponent<Collider>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(routine, this);
		public void StopAllCoroutines() => Engine.StopRoutines(this);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.StartRoutine(Repeat(methodName, time, repeatRate), null);

		IEnumerator Repeat(string methodName, float time, float repeatRate) {
			yield return new WaitForSeconds(time);
			while (true) {
				Engine.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	// Position and rotation follow the parent's; the parent's rotation does not turn the child's offset.
	public class Transform : Component {
		Transform padre;
		Quaternion rot = Quaternion.identity;
		Vector3 euler;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get => padre;
			// Unlike Unity, which keeps the world position when parent is set, this setter keeps
			// localPosition, so the world position jumps.
			set { padre?.children.Remove(this); padre = value; value?.children.Add(this); }
		}
		public Vector3 position {
			// The parent's scale is ignored too, while Unity applies it to localPosition.
			get => padre == null ? localPosition : padre.position + localPosition;
			set => localPosition = padre == null ? value : value - padre.position;
		}
		// The angles last set are kept as they were set, as the engine does.
		public Quaternion localRotation {
			get => rot;
			set { rot = value; euler = value.eulerAngles; }
		}
		public Vector3 localEulerAngles {
			get => euler;
			set { euler = value; rot = Quaternion.Euler(value); }
		}
		public Quaternion rotation {
			get => padre == null ? rot : padre.rotation * rot;
			set => localRotation = padre == null ? value : padre.rotation.conjugate * value;
		}
		public void Rotate(Vector3 eulers) => localRotation = rot * Quaternion.Euler(eulers);
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class MeshCollider : Collider { }

	public class WheelCollider : Collider {
		public float suspensionDistance = 0.3f;
	}

	public class Collision {
		public Vector3 relativeVelocity;
	}

	public class GUITexture : Behaviour {
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}
}
