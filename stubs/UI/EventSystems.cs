// Stands in for UnityEngine.EventSystems: the EventSystem's selection (sending OnSelect/OnDeselect), event data, and a RaycastAll that hits nothing (no screen here).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        internal BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
    }

    public interface ISelectHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public interface IDeselectHandler
    {
        void OnDeselect(BaseEventData eventData);
    }

    public class EventSystem : MonoBehaviour
    {
        // Enabled event systems in the order they were enabled; as in Unity, the first is current.
        private static readonly List<EventSystem> m_EventSystems = new List<EventSystem>();

        private GameObject m_CurrentSelected;
        private bool m_SelectionGuard;

        public static EventSystem current
        {
            get { return m_EventSystems.Count > 0 ? m_EventSystems[0] : null; }
        }

        private void OnEnable()
        {
            m_EventSystems.Add(this);
        }

        private void OnDisable()
        {
            m_EventSystems.Remove(this);
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            if (m_SelectionGuard || selected == m_CurrentSelected)
                return;
            m_SelectionGuard = true;
            BaseEventData data = new BaseEventData(this);
            GameObject old = m_CurrentSelected;
            if (old != null && old.activeInHierarchy)
                foreach (IDeselectHandler handler in old.GetComponents<IDeselectHandler>())
                    if (IsLive(handler))
                        handler.OnDeselect(data);
            m_CurrentSelected = selected;
            if (selected != null && selected.activeInHierarchy)
                foreach (ISelectHandler handler in selected.GetComponents<ISelectHandler>())
                    if (IsLive(handler))
                        handler.OnSelect(data);
            m_SelectionGuard = false;
        }

        // Unity sends UI events only to enabled behaviours (and to components that are not behaviours).
        private static bool IsLive(object handler)
        {
            Behaviour behaviour = handler as Behaviour;
            return behaviour == null || behaviour.isActiveAndEnabled;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            // No raycaster or screen here: nothing is under the pointer.
            raycastResults.Clear();
        }
    }
}
