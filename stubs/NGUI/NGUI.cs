// Stand-in for the NGUI user interface kit: widgets keep the state the scripts set (text, sprite
// names, sizes), buttons run a click list, and UICamera delivers a tap as NGUI does (OnPress
// down, OnPress up, then OnClick if the object is still selected), each with a copy to the
// generic event handler, and only to what no full-screen collider covers. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
	public int width, height;

	public void SetDimensions(int w, int h) { width = w; height = h; }
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public Type type;
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix;
}

public class UIGrid : MonoBehaviour { }

public class TweenScale : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	/// <summary>What a click runs (the inspector's On Click list; the scene fills it).</summary>
	public List<Action> onClick = new List<Action>();
	public bool isEnabled = true;

	/// <summary>Refreshes the button's state from its collider.</summary>
	public void OnEnabled()
	{
		var box = GetComponent<BoxCollider>();
		isEnabled = box == null || box.enabled;
	}

	private void OnClick()
	{
		foreach (var action in onClick.ToArray()) action();
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;

	public void CenterOn(Transform target) { centeredObject = target.gameObject; }
}

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();
	public OnDragNotification onDragStarted;
	public OnDragNotification onStoppedMoving;
	public UICenterOnChild centerOnChild;

	public void ResetPosition() { }

	/// <summary>A drag that comes to rest centred on target.</summary>
	public void Drag(Transform target)
	{
		onDragStarted?.Invoke();
		centerOnChild.CenterOn(target);
		onStoppedMoving?.Invoke();
	}
}

public static class NGUITools
{
	public static float soundVolume = 1f;
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public GameObject current;
	}

	public static GameObject genericEventHandler;
	public static GameObject selectedObject;
	public static MouseOrTouch currentTouch = new MouseOrTouch();

	/// <summary>Colliders that span the whole screen (the host names them): they catch every tap
	/// on what is drawn behind them.</summary>
	public static readonly List<BoxCollider> screenCovers = new List<BoxCollider>();

	/// <summary>True when the object is active in the hierarchy, its collider enabled, and no
	/// active screen cover is drawn in front of it.</summary>
	public static bool CanTap(GameObject go)
	{
		var box = go.GetComponent<BoxCollider>();
		if (!go.activeInHierarchy || box == null || !box.enabled) return false;
		var drawn = DrawingOrder();
		return !screenCovers.Any(c => c && c.enabled && c.gameObject.activeInHierarchy && drawn.IndexOf(c.transform) > drawn.IndexOf(go.transform));
	}

	// Every object in the order NGUI draws it, the hierarchy depth first: later is in front.
	private static List<Transform> DrawingOrder()
	{
		var order = new List<Transform>();
		void Visit(Transform t)
		{
			order.Add(t);
			for (int i = 0; i < t.childCount; i++) Visit(t.GetChild(i));
		}
		foreach (var go in Engine.Objects) if (go.transform.parent == null) Visit(go.transform);
		return order;
	}

	/// <summary>Presses the object, holds it for the given engine time, and releases it. Input comes
	/// in a frame, so the Starts still due run first.</summary>
	public static bool Tap(GameObject go, float holdSeconds = 0f)
	{
		Engine.RunStarts();
		if (!CanTap(go)) return false;
		currentTouch.current = go;
		selectedObject = go;
		Notify(go, "OnPress", true);
		for (int i = 0; i < Math.Round(holdSeconds * Engine.FramesPerSecond); i++) Engine.Step();
		Notify(go, "OnPress", false);
		if (selectedObject == go) Notify(go, "OnClick");
		Engine.Flush();
		return true;
	}

	private static void Notify(GameObject go, string message, params object[] args)
	{
		Engine.Send(go, message, args);
		if (genericEventHandler) Engine.Send(genericEventHandler, message, args);
	}
}
