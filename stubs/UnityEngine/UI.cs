// Stand-in for the Unity engine, not Unity: UnityEvent and the UI components the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
			{
				try { call(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
		/// <summary>
		/// Clicks never invoke onClick here; Unity's Button invokes it on click when interactable.
		/// </summary>
		[NonSerialized] public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
