/*
 * Pairs a value with display text. ToString shows the text, while Equals and GetHashCode use only
 * the value, so items with equal values but different text count as equal.
 */
using System;

namespace XCalendar.XGadget
{
    internal class ListItem
    {
        private string m_sValue = string.Empty;
        private string m_sText = string.Empty;

        public string Value
        {
            get { return m_sValue; }
        }

        public string Text
        {
            get { return m_sText; }
        }

        public ListItem(string value, string text)
        {
            m_sValue = value;
            m_sText = text;
        }

        public override string ToString()
        {
            return m_sText;
        }

        public override bool Equals(object obj)
        {
            // The runtime types must be identical, so a subclass instance never equals a plain
            // ListItem, even with the same value.
            if (obj != null && this.GetType().Equals(obj.GetType()))
            {
                ListItem item = (ListItem)obj;
                return m_sValue.Equals(item.Value);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return m_sValue.GetHashCode();
        }
    }
}
