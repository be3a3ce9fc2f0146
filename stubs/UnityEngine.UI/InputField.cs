// Stand-in for UnityEngine.UI.InputField: keeps its text, cut to characterLimit when above zero.
// onEndEdit is fired by whoever ends the editing (the player's `type` command, as a player's Enter
// would).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string>
        {
        }

        private string m_Text = string.Empty;

        private int m_CharacterLimit;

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

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
        }

        public void SetTextWithoutNotify(string input)
        {
            SetText(input);
        }

        private void SetText(string value)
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
        }
    }
}
