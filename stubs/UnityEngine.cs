// Stand-in for the Unity engine: objects, components and their lifecycle, time, input, the player's
// settings and application calls, with only the members that the game's scripts, its start and the
// other stand-ins call. Engine runs the frames that Unity's player loop would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		private string name_;
		internal bool destroyed;

		public virtual string name { get { return name_; } set { name_ = value; } }

		/// <summary>
		/// Carried out at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyQueue.Add(obj);
		}

		/// <summary>
		/// There is one scene, so nothing is unloaded.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(go => go.activeSelf).SelectMany(go => go.components).OfType<T>().FirstOrDefault();
		}

		private static bool IsNull(Object obj)
		{
			return (object)obj == null || obj.destroyed;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object obj ? this == obj : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// Every object here is a UI object, so its transform is a RectTransform.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			Engine.roots.Add(transform);
		}

		/// <summary>
		/// Leaves the new component's public fields as Unity's serializer does (arrays empty, a
		/// UnityEvent or a [Serializable] class created), then wakes it if this object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			T component = Activator.CreateInstance<T>();
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = field.FieldType;
				if (field.GetValue(component) != null)
				{
					continue;
				}
				if (type.IsArray)
				{
					field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
				}
				else if (Attribute.IsDefined(type, typeof(SerializableAttribute)) && type.Assembly != typeof(object).Assembly)
				{
					field.SetValue(component, Activator.CreateInstance(type));
				}
			}
			component.gameObject = this;
			components.Add(component);
			if (activeSelf)
			{
				component.Wake();
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
			{
				return;
			}
			if (!value)
			{
				Array.ForEach(components.ToArray(), component => component.Sleep());
			}
			activeSelf = value;
			if (value)
			{
				Array.ForEach(components.ToArray(), component => component.Wake());
			}
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(go => go.activeSelf && go.tag == tag).ToArray();
		}

		/// <summary>
		/// Calls the method on every MonoBehaviour of this object that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			object[] args = value == null ? new object[0] : new[] { value };
			bool received = false;
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
			{
				received |= behaviour.Call(methodName, args);
			}
			if (!received)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual void Wake()
		{
		}

		internal virtual void Sleep()
		{
		}
	}

	public class Behaviour : Component
	{
		private static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		private bool enabled_ = true;
		internal bool awake;
		internal bool started;

		public bool enabled
		{
			get { return enabled_; }
			set
			{
				if (enabled_ == value)
				{
					return;
				}
				enabled_ = value;
				if (awake && gameObject.activeSelf)
				{
					Call(value ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal bool live { get { return !destroyed && awake && enabled_ && gameObject.activeSelf; } }

		internal override void Wake()
		{
			if (!awake)
			{
				awake = true;
				Call("Awake");
			}
			if (enabled_)
			{
				Call("OnEnable");
			}
		}

		internal override void Sleep()
		{
			if (awake && enabled_ && gameObject.activeSelf)
			{
				Call("OnDisable");
			}
		}

		/// <summary>
		/// Calls the message by name, private or inherited, as Unity does; false when there is none.
		/// </summary>
		internal bool Call(string methodName, params object[] args)
		{
			var key = (GetType(), methodName, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type type = GetType(); method == null && type != typeof(Behaviour); type = type.BaseType)
				{
					method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Calls the method after the delay, in scaled time.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Delayed(methodName, time));
		}

		private IEnumerator Delayed(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Call(methodName);
		}

		/// <summary>
		/// Runs the routine up to its first yield now, and on from there in the frames after.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine running = new Engine.Routine { owner = this, body = routine };
			if (running.Advance())
			{
				Engine.routines.Add(running);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Makes the request when it is created, and is done when the coroutine that yields it goes on.
	/// The setting WWW_HOST, where set, takes the place of the scheme and host of every URL.
	/// </summary>
	public class WWW
	{
		private static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string text = "";
		public string error;

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			string host = Environment.GetEnvironmentVariable("WWW_HOST");
			try
			{
				if (!string.IsNullOrEmpty(host))
				{
					url = host.TrimEnd('/') + new Uri(url).PathAndQuery;
				}
				HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);
				foreach (KeyValuePair<string, string> header in headers)
				{
					request.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
				HttpResponseMessage response = client.Send(request);
				text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
				if (!response.IsSuccessStatusCode)
				{
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class TouchScreenKeyboard
	{
		public static bool hideInput;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// The setting UNITY_BUNDLE_IDENTIFIER, else the identifier that the game's saved keys use.
		/// </summary>
		public static string bundleIdentifier
		{
			get { return Environment.GetEnvironmentVariable("UNITY_BUNDLE_IDENTIFIER") ?? "com.prideto.ballerinaprincess.balldances"; }
		}

		/// <summary>
		/// The game always runs here, never the editor.
		/// </summary>
		public static bool isPlaying
		{
			get { return true; }
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.hasQuit = true;
		}
	}

	/// <summary>
	/// Kept in memory, and in the file that the setting PLAYER_PREFS_FILE names, where it is set.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		private static string file { get { return Environment.GetEnvironmentVariable("PLAYER_PREFS_FILE"); } }

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (file != null && File.Exists(file))
					{
						foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
						{
							values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : pair.Value.GetString();
						}
					}
				}
				return values;
			}
		}

		private static void Set(string key, object value)
		{
			Values[key] = value;
			Save();
		}

		private static void Save()
		{
			if (file != null)
			{
				File.WriteAllText(file, JsonSerializer.Serialize(Values));
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static string GetString(string key)
		{
			return Values.TryGetValue(key, out object value) && value is string text ? text : "";
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	/// <summary>
	/// Not Unity's: the driver that runs the frames, in place of the player loop, for the start and
	/// the tests.
	/// </summary>
	public static class Engine
	{
		public const float step = 1f / 64;
		public static bool hasQuit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Transform> roots = new List<Transform>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;

			public bool Advance()
			{
				if (!body.MoveNext())
				{
					return false;
				}
				wait = body.Current is WaitForSeconds seconds ? seconds.seconds : 0;
				return true;
			}
		}

		/// <summary>
		/// Runs frames of a fixed step for that many seconds of unscaled time.
		/// </summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds; t += step)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Input.down = Input.pressed;
			Input.pressed = new HashSet<KeyCode>();
			Behaviour[] behaviours = objects.SelectMany(go => go.components).OfType<Behaviour>().Where(b => b.live).ToArray();
			foreach (Behaviour behaviour in behaviours.Where(b => !b.started))
			{
				if (behaviour.live)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (Behaviour behaviour in behaviours.Where(b => b.started && b.live))
			{
				behaviour.Call("Update");
			}
			foreach (Routine routine in routines.ToArray())
			{
				routine.wait -= Time.deltaTime;
				if (routine.owner.destroyed || routine.wait <= 0 && !routine.Advance())
				{
					routines.Remove(routine);
				}
			}
			Input.down.Clear();
			// What OnDisable or OnDestroy destroys in turn is carried out at the end of the next frame.
			List<Object> doomed = destroyQueue;
			destroyQueue = new List<Object>();
			doomed.ForEach(Kill);
		}

		private static void Kill(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go != null)
			{
				go.destroyed = true;
				objects.Remove(go);
				roots.Remove(go.transform);
				go.transform.parent?.children.Remove(go.transform);
				foreach (Component part in go.components.ToArray())
				{
					Kill(part);
				}
				return;
			}
			if (component is Behaviour behaviour)
			{
				behaviour.Sleep();
				if (behaviour.awake)
				{
					behaviour.Call("OnDestroy");
				}
			}
			component.destroyed = true;
			component.gameObject.components.Remove(component);
		}

		/// <summary>
		/// Presses the key for the next frame.
		/// </summary>
		public static void Press(KeyCode key)
		{
			Input.pressed.Add(key);
		}

		/// <summary>
		/// Finds an object by name, inactive ones too.
		/// </summary>
		public static GameObject Find(string name)
		{
			return objects.FirstOrDefault(go => go.name == name);
		}

		/// <summary>
		/// Unloads the scene without calling its objects, as a new start of the player would find it.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(component => component.destroyed = true);
			}
			objects.Clear();
			roots.Clear();
			destroyQueue.Clear();
			routines.Clear();
			Input.pressed.Clear();
			Time.timeScale = 1;
			hasQuit = false;
		}
	}
}
