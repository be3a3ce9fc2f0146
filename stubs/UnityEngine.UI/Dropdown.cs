// Stand-in for UnityEngine.UI.Dropdown: a list of options and the chosen index. Setting value (to an
// index other than the current one, with options present) clamps it to the options and fires
// onValueChanged (SetValueWithoutNotify does not). Neither the caption nor the pop-up list is drawn:
// RefreshShownValue, Show and Hide do nothing here.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        public class OptionData
        {
            private string m_Text;

            public string text
            {
                get { return m_Text; }
                set { m_Text = value; }
            }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        private List<OptionData> m_Options = new List<OptionData>();

        private int m_Value;

        private readonly DropdownEvent m_OnValueChanged = new DropdownEvent();

        public List<OptionData> options
        {
            get { return m_Options; }
            set { m_Options = value; }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
        }

        public int value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        public void SetValueWithoutNotify(int input)
        {
            Set(input, false);
        }

        private void Set(int value, bool sendCallback = true)
        {
            if (value == m_Value || options.Count == 0)
            {
                return;
            }
            m_Value = value < 0 ? 0 : value > options.Count - 1 ? options.Count - 1 : value;
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        public void RefreshShownValue()
        {
        }

        public void Show()
        {
        }

        public void Hide()
        {
        }
    }
}
