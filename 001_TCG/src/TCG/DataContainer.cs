using System;
using System.Collections.Generic;
using System.Reflection;

namespace TCG
{
    /// <summary>
    /// Base of every data module. The constructor creates all handler fields (public or private,
    /// base classes' included) and names each after its field, so a derived constructor can use
    /// them at once. No public method here may be named Parse: StaticData looks one up by name.
    /// </summary>
    public class DataContainer : IDataModule
    {
        private Dictionary<string, DataHandler> m_handlerMap = new Dictionary<string, DataHandler>();

        public DataContainer()
        {
            // The most derived declaration wins when a field name repeats down the hierarchy.
            for (Type type = GetType(); type != null && type != typeof(DataContainer); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(DataHandler).IsAssignableFrom(field.FieldType) || field.FieldType.IsAbstract || m_handlerMap.ContainsKey(field.Name))
                    {
                        continue;
                    }
                    DataHandler handler = field.GetValue(this) as DataHandler;
                    if (handler == null)
                    {
                        handler = (DataHandler)Activator.CreateInstance(field.FieldType);
                        field.SetValue(this, handler);
                    }
                    handler.Name = field.Name;
                    m_handlerMap[field.Name] = handler;
                }
            }
        }

        /// <summary>
        /// The handler created for the field of that name, or null when there is none.
        /// </summary>
        public DataHandler FindHandler(string fieldName)
        {
            DataHandler handler = null;
            if (fieldName != null)
            {
                m_handlerMap.TryGetValue(fieldName, out handler);
            }
            return handler;
        }

        /// <summary>
        /// Notifies every handler again, so bound views redraw from the current values.
        /// </summary>
        public void Refresh()
        {
            foreach (DataHandler handler in m_handlerMap.Values)
            {
                handler.Notify();
            }
        }
    }
}
