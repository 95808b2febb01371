// Stand-in for Unity's UI and event classes (not Unity itself): the fields the scripts read and
// write, and listener lists that the host fires.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList())
                call();
        }

        /// <summary>A listener on a copied component calls the copy.</summary>
        internal UnityEvent Copy(Dictionary<object, object> map)
        {
            var copy = new UnityEvent();
            foreach (UnityAction call in listeners)
                copy.listeners.Add(call.Target != null && map.TryGetValue(call.Target, out object target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method)
                    : call);
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Component
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Component
    {
        /// <summary>
        /// A plain field: assigning it neither clamps nor fires onValueChanged, unlike Unity's
        /// Slider.value setter, which does both.
        /// </summary>
        public float value;
        public UnityEvent onValueChanged = new UnityEvent();
    }

    public class Dropdown : Component
    {
        /// <summary>
        /// Likewise, assigning this fires nothing, unlike Unity's Dropdown.value setter.
        /// </summary>
        public int value;
        public UnityEvent onValueChanged = new UnityEvent();
    }

    public class GridLayoutGroup : Component
    {
        public Vector2 cellSize;
    }
}
