// Stand-in for UnityEngine.EventSystems.EventSystem: the current event system (the first enabled one)
// and the selected GameObject. Selecting sends OnDeselect to the old object's IDeselectHandler
// components, then OnSelect to the new one's ISelectHandler components, as Unity's ExecuteEvents
// does: only to enabled components of an object active in the hierarchy; an exception from a
// handler is printed and the others still run. No input module is rebuilt: the player's commands
// call the pointer handlers themselves.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> m_EventSystems = new List<EventSystem>();

        private GameObject m_CurrentSelected;

        private bool m_SelectionGuard;

        public static EventSystem current
        {
            get { return m_EventSystems.Count > 0 ? m_EventSystems[0] : null; }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            if (m_SelectionGuard || selected == m_CurrentSelected)
            {
                return;
            }
            m_SelectionGuard = true;
            BaseEventData eventData = new BaseEventData(this);
            Execute<IDeselectHandler>(m_CurrentSelected, h => h.OnDeselect(eventData));
            m_CurrentSelected = selected;
            Execute<ISelectHandler>(m_CurrentSelected, h => h.OnSelect(eventData));
            m_SelectionGuard = false;
        }

        private static void Execute<T>(GameObject target, Action<T> call)
        {
            if (target == null || !target.activeInHierarchy)
            {
                return;
            }
            foreach (T handler in target.GetComponents<T>())
            {
                if (handler is Behaviour behaviour && !behaviour.isActiveAndEnabled)
                {
                    continue;
                }
                try
                {
                    call(handler);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }
        }

        private void OnEnable()
        {
            m_EventSystems.Add(this);
        }

        private void OnDisable()
        {
            m_EventSystems.Remove(this);
        }
    }
}
