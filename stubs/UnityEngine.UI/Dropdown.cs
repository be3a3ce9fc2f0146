// Stand-in for UnityEngine.UI.Dropdown: a list of options and the chosen index. Setting value (to an
// index other than the current one, with options present) clamps it to the options and fires
// onValueChanged (SetValueWithoutNotify does not); the caption, where one is set, shows the chosen
// option's text. The pop-up list is not drawn: Show and Hide do nothing here.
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

        private Text m_CaptionText;

        private readonly DropdownEvent m_OnValueChanged = new DropdownEvent();

        public List<OptionData> options
        {
            get { return m_Options; }
            set
            {
                m_Options = value;
                RefreshShownValue();
            }
        }

        public Text captionText
        {
            get { return m_CaptionText; }
            set
            {
                m_CaptionText = value;
                RefreshShownValue();
            }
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
            RefreshShownValue();
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        public void RefreshShownValue()
        {
            if (m_CaptionText == null)
            {
                return;
            }
            OptionData data = null;
            if (options.Count > 0 && m_Value >= 0)
            {
                data = options[m_Value < options.Count ? m_Value : options.Count - 1];
            }
            m_CaptionText.text = data != null && data.text != null ? data.text : "";
        }

        public void Show()
        {
        }

        public void Hide()
        {
        }
    }
}
