// Stand-in for Unity's engine (UnityEngine): the scene's objects and components, with only the
// members that src/ calls. Nothing is rendered; the host drives the scene through Engine.
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace UnityEngine {

public class Object {
	internal bool destroyed;

	public virtual string name { get; set; }

	/// <summary>
	/// Copies the GameObject of original, or original itself, with copies of its components, placed
	/// and turned as asked, and returns the copy's counterpart of original.
	/// </summary>
	public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
		GameObject source = original as GameObject ?? (original as Component).gameObject;
		GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.transform.localScale = source.transform.localScale;
		// The Transform comes first on every GameObject, and the copy has its own already.
		foreach (Component component in source.components.Skip(1)) {
			Component clone = (Component)component.MemberwiseClone();
			clone.gameObject = copy;
			copy.components.Add(clone);
		}
		return (T)(object)(original is Component c ? copy.components[source.components.IndexOf(c)] : copy);
	}

	public static void Destroy(Object obj) {
		obj.destroyed = true;
		Engine.scene.Remove(obj as GameObject);
	}

	public static implicit operator bool(Object obj) {
		return obj != null && !obj.destroyed;
	}
}

public class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	public readonly Transform transform;
	public string tag = "Untagged";
	public bool active = true;

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}

	public GUIText guiText { get { return GetComponent<GUIText>(); } }

	public T GetComponent<T>() where T : Component {
		return components.OfType<T>().FirstOrDefault();
	}

	public T AddComponent<T>() where T : Component, new() {
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	/// <summary>
	/// Calls methodName, private or public, on each script of this object that has it.
	/// </summary>
	public void SendMessage(string methodName, object value = null) {
		foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			script.Call(methodName, value);
	}

	public static GameObject[] FindGameObjectsWithTag(string tag) {
		return Engine.scene.Where(g => g.active && g.tag == tag).ToArray();
	}

	public static GameObject FindWithTag(string tag) {
		return FindGameObjectsWithTag(tag).FirstOrDefault();
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public GUIText guiText { get { return gameObject.guiText; } }

	public override string name {
		get { return gameObject.name; }
		set { gameObject.name = value; }
	}

	public T GetComponent<T>() where T : Component {
		return gameObject.GetComponent<T>();
	}
}

public class MonoBehaviour : Component {
	/// <summary>
	/// Runs the routine to its first yield at once; Engine.Frame resumes it once a frame after this one.
	/// </summary>
	public void StartCoroutine(IEnumerator routine) {
		if (routine.MoveNext())
			Engine.coroutines.Add((this, routine));
	}

	public static void print(object message) {
		Debug.Log(message);
	}

	internal void Call(string methodName, object value = null) {
		MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null)
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
	}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Vector3 eulerAngles {
		get { return rotation.eulerAngles; }
		set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
	}

	/// <summary>
	/// Moves in this object's own space.
	/// </summary>
	public void Translate(float x, float y, float z) {
		position += TransformDirection(new Vector3(x, y, z));
	}

	public void LookAt(Transform target) {
		rotation = Quaternion.LookRotation(target.position - position);
	}

	public Vector3 TransformDirection(Vector3 direction) {
		return rotation * direction;
	}
}

public class GUIText : Component {
	public string text;
	public Material material = new Material();
}

public class Renderer : Component {
	public Material material = new Material();
}

public class Material {
	public Color color = Color.white;
}

/// <summary>
/// A sphere of radius round its transform's position.
/// </summary>
public class Collider : Component {
	public float radius = 0.5f;
	public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
}

public class Rigidbody : Component {
	public bool isKinematic;
	public Vector3 velocity;
}

public class CharacterController : Component {
	public void SimpleMove(Vector3 speed) {
		transform.position += speed * Time.deltaTime;
	}
}

public class ControllerColliderHit {
	public Collider collider;
	public Vector3 moveDirection;
}
}
