// Stand-in for UnityEngine.UI.InputField: keeps its text, cut to characterLimit when above zero.
// Setting text to a new value fires onValueChanged (SetTextWithoutNotify does not); onEndEdit is
// fired by whoever ends the editing (the player's `type` command, as a player's Enter would).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string>
        {
        }

        public class OnChangeEvent : UnityEvent<string>
        {
        }

        private string m_Text = string.Empty;

        private int m_CharacterLimit;

        private readonly OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        private readonly SubmitEvent m_OnEndEdit = new SubmitEvent();

        public string text
        {
            get { return m_Text; }
            set { SetText(value); }
        }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set { m_CharacterLimit = value < 0 ? 0 : value; }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
        }

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
        }

        public void SetTextWithoutNotify(string input)
        {
            SetText(input, false);
        }

        private void SetText(string value, bool sendCallback = true)
        {
            if (m_Text == value)
            {
                return;
            }
            if (value == null)
            {
                value = "";
            }
            m_Text = m_CharacterLimit > 0 && value.Length > m_CharacterLimit ? value.Substring(0, m_CharacterLimit) : value;
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(m_Text);
            }
        }
    }
}
