// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.EventSystems) and navigation
// (UnityEngine.AI): state only, nothing is drawn. Not Unity's code.
using System;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Transform rectTransform { get { return transform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class ScrollRect : Behaviour { }

    /// <summary>Setting value fires onValueChanged, as dragging the slider does.</summary>
    public class Slider : Behaviour
    {
        public class SliderEvent
        {
            event Action<float> listeners;
            public void AddListener(Action<float> call) { listeners += call; }
            internal void Invoke(float v) { listeners?.Invoke(v); }
        }

        float current;
        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>
        /// This setter stores any value and fires onValueChanged on every set, while Unity's Slider
        /// clamps to its minimum and maximum and fires only when the value changes.
        /// </summary>
        public float value { get { return current; } set { current = value; onValueChanged.Invoke(value); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; private set; }
        void OnEnable() { current = this; }
        /// <summary>
        /// The body is empty, so nothing becomes selected here; Unity's EventSystem records the
        /// given object as the selected one.
        /// </summary>
        public void SetSelectedGameObject(GameObject go) { }
    }

    public class PointerEventData
    {
        public GameObject selectedObject;
    }
}

namespace UnityEngine.AI
{
    /// <summary>No navmesh: the agent goes straight to its destination at speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        bool moving;

        public bool SetDestination(Vector3 target) { destination = target; moving = true; return true; }

        void Update()
        {
            if (!moving) return;
            var toGo = destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = toGo.magnitude <= step ? destination : transform.position + toGo.normalized * step;
        }
    }
}
