// Stand-in for the Unity player: helpers that build scene objects in code, with blank placeholder
// art, in place of Unity's scene files.
using System.Collections.Generic;
using UnityEngine;

namespace UnityPlayer
{
	public static class Build
	{
		/// <summary>Blank placeholder art.</summary>
		public static readonly Texture2D Blank = new Texture2D(1, 1);

		public static GameObject Obj(string name, Transform parent = null, string tag = null, float x = 0, float y = 0, float z = 0)
		{
			var go = new GameObject(name);
			if (parent != null)
				go.transform.SetParent(parent, false);
			go.transform.localPosition = new Vector3(x, y, z);
			if (tag != null)
				go.tag = tag;
			return go;
		}

		/// <summary>A box collider of the given size; a trigger unless solid is set.</summary>
		public static BoxCollider Box(GameObject go, float w, float h, float d, bool solid = false)
		{
			var c = go.AddComponent<BoxCollider>();
			c.size = new Vector3(w, h, d);
			c.isTrigger = !solid;
			return c;
		}

		/// <summary>An object that code dresses through renderer.material.</summary>
		public static GameObject Visual(string name, Transform parent = null, string tag = null)
		{
			var go = Obj(name, parent, tag);
			go.AddComponent<Renderer>().material = new Material();
			return go;
		}

		/// <summary>A prefab: an asset that only Instantiate brings into the scene.</summary>
		public static GameObject Prefab(string name, string tag = null)
		{
			var go = Obj(name, null, tag);
			Runtime.MarkPrefab(go);
			return go;
		}

		public static QuiEvent Ev(QuiEventType type, string message = "")
		{
			return new QuiEvent { _Type = type, _Message = message };
		}

		/// <summary>A screen item; rects are in the screen's 800x480 design units.</summary>
		public static QuiItem Item(string name, QuiType type, float x, float y, float w, float h, string caption = "", params QuiEvent[] events)
		{
			return new QuiItem
			{
				_Name = name,
				_Type = type,
				_Rect = new Rect(x, y, w, h),
				_Caption = caption,
				_TexIfAny = new Texture[] { Blank, Blank, Blank },
				_Events = new List<QuiEvent>(events),
			};
		}

		public static QuiItem Button(string name, float x, float y, float w, float h, string caption, params QuiEvent[] events)
		{
			return Item(name, QuiType.Button, x, y, w, h, caption, events);
		}

		public static QuiItem Text(string name, float x, float y, float w, float h, string caption = "")
		{
			return Item(name, QuiType.Text, x, y, w, h, caption);
		}

		/// <summary>A child screen of a QuiManager (or quimanage) object, with its items.</summary>
		public static T Screen<T>(Transform parent, string name, params QuiItem[] items) where T : QuiScreen
		{
			var screen = Obj(name, parent).AddComponent<T>();
			screen._Rect = new Rect(0, 0, 800, 480);
			screen._UiItems = new List<QuiItem>(items);
			screen._ItemsOnWindow = new List<QuiItem>();
			return screen;
		}

		public static QuiManager Manager(string firstScreen)
		{
			var manager = Obj("QuiManager").AddComponent<QuiManager>();
			manager._FirstScreen = firstScreen;
			return manager;
		}
	}
}
