using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TCG
{
    /// <summary>
    /// Base of every view: binds child widgets to data module fields and buttons or inputs to
    /// callbacks. Subclasses use OnSafeAwake/OnSafeStart/OnSafeDestroy instead of Unity's
    /// Awake/Start/OnDestroy; a subclass declaring one of those hides the hook.
    /// </summary>
    public class ViewMediator : MonoBehaviour
    {
        private List<KeyValuePair<DataHandler, Action<DataHandler>>> m_bindings = new List<KeyValuePair<DataHandler, Action<DataHandler>>>();
        private List<IDisposable> m_disposable = new List<IDisposable>();

        /// <summary>
        /// Subscriptions added here (UniRx AddTo) are disposed when this view is destroyed.
        /// </summary>
        public ICollection<IDisposable> Disposable
        {
            get { return m_disposable; }
        }

        private void Awake()
        {
            OnSafeAwake();
        }

        private void Start()
        {
            OnSafeStart();
        }

        private void OnDestroy()
        {
            OnSafeDestroy();
            UnbindAllResponder();
            IDisposable[] disposables = m_disposable.ToArray();
            m_disposable.Clear();
            foreach (IDisposable disposable in disposables)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// 调用在构造函数之后，OnSafeStart之前 (injection comes between the two).
        /// </summary>
        protected virtual void OnSafeAwake()
        {
        }

        protected virtual void OnSafeStart()
        {
        }

        protected virtual void OnSafeDestroy()
        {
        }

        /// <summary>
        /// Binds the T on the child at path to mdl's field: the responder runs once now and again
        /// on every set of the field. A missing child or component binds nothing; an unknown field
        /// runs the responder once.
        /// </summary>
        public void RespondData<T>(string path, IDataModule mdl, string field, ViewHandlerDelegate<T> responder) where T : Component
        {
            Transform child = transform.Find(path);
            T target = (child != null) ? child.GetComponent<T>() : null;
            if (target == null)
            {
                Debug.LogWarning(string.Format("{0}: no {1} at {2} to bind {3}", name, typeof(T).Name, path, field));
                return;
            }
            Bind(target, mdl, field, responder);
        }

        /// <summary>
        /// Binds a responder that needs no widget; its target is this view.
        /// </summary>
        public void RespondData(IDataModule mdl, string field, ViewHandlerDelegate<Component> responder)
        {
            Bind<Component>(this, mdl, field, responder);
        }

        private void Bind<T>(T target, IDataModule mdl, string field, ViewHandlerDelegate<T> responder) where T : Component
        {
            DataContainer container = mdl as DataContainer;
            DataHandler handler = (container != null) ? container.FindHandler(field) : null;
            if (responder == null)
            {
                return;
            }
            Action<DataHandler> call = h => responder(new ViewHandlerArgs<T> { target = target, dataMdl = mdl, updateData = h });
            // A field the module doesn't have binds nothing: the responder runs once, as static text.
            if (handler != null)
            {
                handler.AddResponder(call);
                m_bindings.Add(new KeyValuePair<DataHandler, Action<DataHandler>>(handler, call));
            }
            call(handler);
        }

        /// <summary>
        /// Drops every data binding this view made; the widgets keep what they show.
        /// </summary>
        public void UnbindAllResponder()
        {
            foreach (KeyValuePair<DataHandler, Action<DataHandler>> binding in m_bindings)
            {
                binding.Key.RemoveResponder(binding.Value);
            }
            m_bindings.Clear();
        }

        /// <summary>
        /// A responder for a list field: rebuilds the grid with one prefab instance per element,
        /// each injected with its element through UIManager.Popup.
        /// </summary>
        public ViewHandlerDelegate<UIGrid> HelpToCreateScrollList(string prefabPath)
        {
            return args =>
            {
                UIGrid grid = args.target;
                if (grid == null)
                {
                    return;
                }
                // Old rows go at once, so Reposition below sees only the new ones.
                foreach (Transform item in grid.GetChildList())
                {
                    UnityEngine.Object.DestroyImmediate(item.gameObject);
                }
                IList list = args.updateData.Value as IList;
                if (list != null)
                {
                    for (int i = 0; i < list.Count; ++i)
                    {
                        GameObject obj = Singleton<UIManager>.Instance.Popup(prefabPath, list[i] as IDataModule);
                        grid.AddChild(obj.transform);
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                    }
                }
                grid.Reposition();
            };
        }

        public void RespondButtonClick(string path, UIEventListener.VoidDelegate callback)
        {
            Transform child = transform.Find(path);
            if (child == null)
            {
                Debug.LogWarning(string.Format("{0}: no button at {1}", name, path));
                return;
            }
            RespondButtonClick(child.gameObject, callback);
        }

        public void RespondButtonClick(GameObject go, UIEventListener.VoidDelegate callback)
        {
            UIEventListener.Get(go).onClick = callback;
        }

        /// <summary>
        /// Clicks on the view itself.
        /// </summary>
        public void RespondButtonClick(UIEventListener.VoidDelegate callback)
        {
            RespondButtonClick(gameObject, callback);
        }

        public void RespondInputChange(string path, Action callback)
        {
            UIInput input = FindInput(path);
            if (input != null)
            {
                EventDelegate.Add(input.onChange, () => callback());
            }
        }

        public void RespondInputSubmit(string path, Action callback)
        {
            UIInput input = FindInput(path);
            if (input != null)
            {
                EventDelegate.Add(input.onSubmit, () => callback());
            }
        }

        private UIInput FindInput(string path)
        {
            Transform child = transform.Find(path);
            UIInput input = (child != null) ? child.GetComponent<UIInput>() : null;
            if (input == null)
            {
                Debug.LogWarning(string.Format("{0}: no UIInput at {1}", name, path));
            }
            return input;
        }

        /// <summary>
        /// Closes the view by destroying it; usable as a button callback.
        /// </summary>
        public void OnCloseClick(GameObject go)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
