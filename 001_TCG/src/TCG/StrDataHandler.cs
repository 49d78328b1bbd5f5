namespace TCG
{
    /// <summary>
    /// Handler for a string field; starts as null. Setting the value it holds calls no responder.
    /// </summary>
    public class StrDataHandler : DataHandler
    {
        private string m_value;

        public string Value
        {
            get { return m_value; }
            set
            {
                if (m_value == value)
                    return;
                m_value = value;
                Notify();
            }
        }

        protected override object GetValue()
        {
            return m_value;
        }
    }
}
