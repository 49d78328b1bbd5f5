using System;
using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// Common base of the handlers a DataContainer holds. Name is the handler's field name; every
    /// set of Value calls the responders bound to it (a string's only when it changes).
    /// </summary>
    public abstract class DataHandler : IDataHandler
    {
        private List<Action<DataHandler>> m_responders = new List<Action<DataHandler>>();

        public string Name { get; internal set; }

        object IDataHandler.Value
        {
            get { return GetValue(); }
        }

        protected abstract object GetValue();

        public void AddResponder(Action<DataHandler> responder)
        {
            m_responders.Add(responder);
        }

        public void RemoveResponder(Action<DataHandler> responder)
        {
            m_responders.Remove(responder);
        }

        /// <summary>
        /// Works on a copy, so a responder may bind or unbind while the others are being called.
        /// </summary>
        public void Notify()
        {
            foreach (Action<DataHandler> responder in m_responders.ToArray())
            {
                responder(this);
            }
        }
    }
}
