/*
 * Service bases that add nothing beyond SingletonBase's lazily created static Instance.
 */
namespace Common
{
    public class CoreServiceBase<T> : SingletonBase<T> where T : class
    {
    }

    /// <summary>
    /// Instance is typed IT but built from CT's constructor.
    /// </summary>
    public class CoreServiceBase<IT, CT> : SingletonBase<IT, CT> where IT : class where CT : IT
    {
    }
}
