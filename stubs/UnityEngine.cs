// Plain stand-in for the Unity engine and its Android bridge, so the scripts in src/ build and run
// outside Unity. It holds only the members the scripts call, and the host calls (AddComponent,
// SendMessage, Destroy) with which example/ and the tests do Unity's part. It is not Unity.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine.UI {
}

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// A GameObject gives a new one named "<name>(Clone)"; the prefabs here are blank.
		/// </summary>
		public static Object Instantiate(Object original){
			return new GameObject(original.name + "(Clone)");
		}

		public static void Destroy(Object obj){
			GameObject go = obj as GameObject;
			if(go != null){
				go.SendMessage("OnDestroy");
			}
		}
	}

	public class GameObject : Object {
		public Transform transform;
		private List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Attaches the component and calls its Awake, as Unity does.
		/// </summary>
		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Deliver(component, "Awake", new object[0]);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component component in components){
				if(component is T){
					return (T)component;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the method on each component that has it, as Unity delivers OnTriggerEnter and the
		/// Android side's UnitySendMessage.
		/// </summary>
		public void SendMessage(string methodName, object value = null){
			foreach(Component component in components.ToArray()){
				Deliver(component, methodName, new object[] { value });
			}
		}

		private static void Deliver(Component component, string methodName, object[] args){
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null){
				int count = method.GetParameters().Length;
				method.Invoke(component, count == 0 ? new object[0] : args);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public new string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString(){
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying;

		public void Play(){
			isPlaying = true;
		}

		public void Stop(){
			isPlaying = false;
		}
	}

	public class Animation : Component {
	}

	public class Rigidbody : Component {
	}

	public class Collider : Component {
		public Rigidbody rigidbody {
			get { return gameObject.GetComponent<Rigidbody>(); }
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		/// <summary>
		/// Reads Resources/<path>.<any extension> beside the running program; null when there is none.
		/// </summary>
		public static Object Load(string path){
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
			string[] found = Directory.Exists(Path.GetDirectoryName(file)) ? Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file) + ".*") : new string[0];
			if(found.Length == 0){
				return null;
			}
			TextAsset asset = new TextAsset();
			asset.name = Path.GetFileName(path);
			asset.text = File.ReadAllText(found[0]);
			return asset;
		}
	}

	/// <summary>
	/// Values kept by key with their type; Save writes them to a file beside the running program,
	/// and the first use reads that file back.
	/// </summary>
	public static class PlayerPrefs {
		private static readonly string file = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static Dictionary<string, object> values;

		private static Dictionary<string, object> Values {
			get {
				if(values == null){
					values = new Dictionary<string, object>();
					if(File.Exists(file)){
						foreach(string line in File.ReadAllLines(file)){
							string[] part = line.Split('\t');
							values[part[1]] = part[0] == "i" ? int.Parse(part[2]) : part[0] == "f" ? (object)float.Parse(part[2], CultureInfo.InvariantCulture) : part[2];
						}
					}
				}
				return values;
			}
		}

		private static T Get<T>(string key, T defaultValue){
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0){
			return Get(key, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue = 0){
			return Get(key, defaultValue);
		}

		public static string GetString(string key){
			return Get(key, "");
		}

		public static void SetInt(string key, int value){
			Values[key] = value;
		}

		public static void SetFloat(string key, float value){
			Values[key] = value;
		}

		public static void SetString(string key, string value){
			Values[key] = value;
		}

		public static bool HasKey(string key){
			return Values.ContainsKey(key);
		}

		public static void DeleteAll(){
			Values.Clear();
		}

		public static void Save(){
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, object> pair in Values){
				string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add(kind + "\t" + pair.Key + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
			}
			File.WriteAllLines(file, lines);
		}
	}

	public class AndroidJavaClass {
		public AndroidJavaClass(string className){
		}

		/// <summary>
		/// "currentActivity" gives a new stand-in activity.
		/// </summary>
		public T GetStatic<T>(string fieldName){
			return (T)(object)new AndroidJavaObject();
		}
	}

	/// <summary>
	/// The stand-in activity: each call is recorded in calls, in order and with its arguments;
	/// Call&lt;T&gt; answers what answers holds for that method name, else default(T). Nothing is
	/// shown, bought or scheduled.
	/// </summary>
	public class AndroidJavaObject {
		public static List<string> calls = new List<string>();
		public static Dictionary<string, object> answers = new Dictionary<string, object>();

		public void Call(string methodName, params object[] args){
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
		}

		public T Call<T>(string methodName, params object[] args){
			Call(methodName, args);
			object answer;
			return answers.TryGetValue(methodName, out answer) ? (T)answer : default(T);
		}
	}
}
