using System;
using System.Reflection;
using UnityEngine;

namespace TCG
{
    /// <summary>
    /// Fills the module fields of the views on a GameObject (its own ViewMediator components, not
    /// its children). Fields are matched by type, with or without [InjectData]. Call it after the
    /// view is created and before its OnSafeStart.
    /// </summary>
    public class DataInjector : Singleton<DataInjector>
    {
        /// <summary>
        /// Every still-null field whose type is registered in the global repository gets that
        /// module.
        /// </summary>
        public void Inject(GameObject go)
        {
            Inject(go, null);
        }

        /// <summary>
        /// mdl goes into every field that can hold it, replacing what was there; the remaining
        /// null fields are filled from the global repository.
        /// </summary>
        public void Inject(GameObject go, IDataModule mdl)
        {
            if (go == null)
            {
                return;
            }
            foreach (ViewMediator view in go.GetComponents<ViewMediator>())
            {
                for (Type type = view.GetType(); type != null && type != typeof(ViewMediator); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (mdl != null && field.FieldType != typeof(object) && field.FieldType.IsAssignableFrom(mdl.GetType()))
                        {
                            field.SetValue(view, mdl);
                        }
                        else if (field.GetValue(view) == null)
                        {
                            object module = DataRepository.GlobalRepo.FetchDataModule(field.FieldType);
                            if (module != null)
                            {
                                field.SetValue(view, module);
                            }
                        }
                    }
                }
            }
        }
    }
}
