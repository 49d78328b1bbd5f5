/// <summary>
/// Plain (non-MonoBehaviour) singleton base; the instance is created on first use with new T().
/// Managers derive as X : Singleton&lt;X&gt;, so X.Instance and Singleton&lt;X&gt;.Instance
/// are the same object.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T m_instance;

    public static T Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new T();
            }
            return m_instance;
        }
    }
}
