using System;
using System.Collections.Generic;

/// <summary>
/// 游戏事件中心：按 GameEvent.EventType 注册、注销和派发事件。
/// Handlers take the event's arguments as one object array. They run in registration order, on
/// the caller's thread, before SendEvent returns.
/// </summary>
public static class EventManager
{
    private static readonly Dictionary<GameEvent.EventType, List<Action<object[]>>> m_dicHandler = new Dictionary<GameEvent.EventType, List<Action<object[]>>>();

    /// <summary>
    /// A handler already registered for the event is not added a second time. Delegates compare
    /// by target and method, so a new delegate over the same method counts as the same handler.
    /// With bOnce the handler runs for the next event only and is then removed. Disposing the
    /// returned registration unregisters the handler, so a view can tie it to its lifetime with
    /// AddTo.
    /// </summary>
    public static Registration RegisterEvent(GameEvent.EventType type, Action<object[]> handler, bool bOnce = false)
    {
        if (bOnce && handler != null)
        {
            Action<object[]> once = handler, wrapper = null;
            wrapper = args => { UnRegisterEvent(type, wrapper); once(args); };
            handler = wrapper;
        }
        Registration registration = new Registration(type, handler);
        if (handler == null)
            return registration;

        List<Action<object[]>> list = null;
        if (!m_dicHandler.TryGetValue(type, out list))
        {
            list = new List<Action<object[]>>();
            m_dicHandler[type] = list;
        }
        if (list.Contains(handler))
            return registration;

        list.Add(handler);
        return registration;
    }

    public class Registration : IDisposable
    {
        private GameEvent.EventType m_type;
        private Action<object[]> m_handler;

        public Registration(GameEvent.EventType type, Action<object[]> handler)
        {
            m_type = type;
            m_handler = handler;
        }

        public void Dispose()
        {
            UnRegisterEvent(m_type, m_handler);
        }

        public Registration AddTo(ICollection<IDisposable> disposables)
        {
            disposables.Add(this);
            return this;
        }
    }

    /// <summary>
    /// Removes one registration of the handler; unknown handlers are ignored.
    /// </summary>
    public static void UnRegisterEvent(GameEvent.EventType type, Action<object[]> handler)
    {
        List<Action<object[]>> list = null;
        if (handler == null || !m_dicHandler.TryGetValue(type, out list))
            return;

        list.Remove(handler);
    }

    /// <summary>
    /// Calls every handler of the event with args (no arguments gives an empty array; a sender's
    /// explicit null stays null, which some handlers read as "hide").
    /// The list is copied first, so a handler may register or unregister while the event runs;
    /// a handler removed during the call still gets this event.
    /// </summary>
    public static void SendEvent(GameEvent.EventType type, params object[] args)
    {
        List<Action<object[]>> list = null;
        if (!m_dicHandler.TryGetValue(type, out list) || list.Count == 0)
            return;

        Action<object[]>[] arrHandler = list.ToArray();
        for (int i = 0; i < arrHandler.Length; i++)
        {
            arrHandler[i](args);
        }
    }
}
