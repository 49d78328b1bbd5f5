using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// Handler for a list field; Value starts as null. Assigning Value or calling Add notifies,
    /// changing the list in place through Value does not.
    /// </summary>
    public class ListDataHandler<T> : DataHandler
    {
        private List<T> m_value;

        public List<T> Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                Notify();
            }
        }

        /// <summary>
        /// Adds to the list (creating it if still null) and notifies.
        /// </summary>
        public void Add(T item)
        {
            if (m_value == null)
            {
                m_value = new List<T>();
            }
            m_value.Add(item);
            Notify();
        }

        protected override object GetValue()
        {
            return m_value;
        }
    }
}
