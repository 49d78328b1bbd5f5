using System;
using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// Global modules kept by type, one instance per type. Globals registers them at start and
    /// clears them on restart; views get them through DataInjector or FetchDataModule.
    /// </summary>
    public class DataRepository
    {
        private static DataRepository ms_globalRepo = new DataRepository();

        public static DataRepository GlobalRepo
        {
            get { return ms_globalRepo; }
        }

        private Dictionary<Type, object> m_modules = new Dictionary<Type, object>();

        /// <summary>
        /// Registers a new T, replacing any T already registered.
        /// </summary>
        public void RegisterDataModule<T>() where T : new()
        {
            RegisterDataModule(new T());
        }

        /// <summary>
        /// Registers the instance under its runtime type, replacing the one registered before.
        /// </summary>
        public void RegisterDataModule(object instance)
        {
            if (instance != null)
            {
                m_modules[instance.GetType()] = instance;
            }
        }

        /// <summary>
        /// The module registered for T, or null when there is none.
        /// </summary>
        public T FetchDataModule<T>() where T : class
        {
            return FetchDataModule(typeof(T)) as T;
        }

        public object FetchDataModule(Type type)
        {
            object module = null;
            m_modules.TryGetValue(type, out module);
            return module;
        }

        public void Clear()
        {
            m_modules.Clear();
        }
    }
}
