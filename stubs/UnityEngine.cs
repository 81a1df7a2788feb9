// Stand-in for the Unity engine: only what the scripts call, and a plain frame loop per GameObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public enum FilterMode { Point, Bilinear }

	public class Texture2D : Object
	{
		public static readonly Texture2D blackTexture = new Texture2D(4, 4);
		public int width, height;
		public FilterMode filterMode;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Only reads the image size; Unity also replaces the pixels.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			try
			{
				using (Bitmap b = new Bitmap(new MemoryStream(data)))
				{
					width = b.Width;
					height = b.Height;
				}
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			// Reads loose files under Resources in the current directory; Unity loads assets
			// packed into the build.
			path = "Resources/" + path;
			if (File.Exists(path + ".txt")) return new TextAsset { text = File.ReadAllText(path + ".txt") };
			foreach (string ext in new[] { ".png", ".jpg" })
			{
				if (!File.Exists(path + ext)) continue;
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(File.ReadAllBytes(path + ext));
				return t;
			}
			return null;
		}
	}

	public class WaitForSeconds
	{
		public DateTime until;

		public WaitForSeconds(float seconds)
		{
			until = DateTime.Now.AddSeconds(seconds);
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject;

		public void StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = (IEnumerator)Call(methodName, value);
			if (routine.MoveNext()) gameObject.routines.Add(routine);
		}

		internal object Call(string name, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, args);
		}
	}

	public class GameObject : Object
	{
		public string name;
		List<MonoBehaviour> scripts = new List<MonoBehaviour>(), started = new List<MonoBehaviour>();
		internal List<IEnumerator> routines = new List<IEnumerator>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T script = new T { gameObject = this };
			scripts.Add(script);
			script.Call("Awake");
			return script;
		}

		public void Frame()
		{
			foreach (MonoBehaviour s in scripts.ToArray())
			{
				if (!started.Contains(s))
				{
					started.Add(s);
					s.Call("Start");
				}
				s.Call("Update");
			}
			foreach (IEnumerator r in routines.ToArray())
			{
				WaitForSeconds w = r.Current as WaitForSeconds;
				if ((w == null || w.until <= DateTime.Now) && !r.MoveNext()) routines.Remove(r);
			}
		}
	}
}
