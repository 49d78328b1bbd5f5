namespace TCG
{
    /// <summary>
    /// Handler for a value-type field (int, bool). Also usable on its own outside a container.
    /// </summary>
    public class NumDataHandler<T> : DataHandler
    {
        private T m_value;

        public T Value
        {
            get { return m_value; }
            set
            {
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
