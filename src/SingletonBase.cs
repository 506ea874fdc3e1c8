using System;

namespace Common
{
    /// <summary>
    /// Implements the Singleton Design Pattern.
    /// See http://csharpindepth.com/articles/general/singleton.aspx
    /// </summary>
    public abstract class SingletonBase<T> where T : class
    {
        #region Constructors.
        /// <summary>
        /// Initialize an instance of the object.
        /// </summary>
        protected SingletonBase()
        {
        }

        #endregion.

        #region Properties.
        /// <summary>
        /// Gets the instance of the object with type being T.
        /// It is read-only.
        /// </summary>
        public static T Instance { get { return _instance.Value; } }

        /// <summary>
        /// Passing true lets Activator use a non-public parameterless constructor, so T can keep
        /// its constructor private.
        /// </summary>
        private static T CreateSingletonInstance()
        {
            // The as cast returns the created object, since it is already of type T.
            return Activator.CreateInstance(typeof(T), true) as T;
        }
        #endregion

        #region Fields
        /// <summary>
        /// An instance of Lazy<T> class.
        /// See https://msdn.microsoft.com/en-us/library/dd997286(v=vs.110).aspx
        /// </summary>
        private static readonly Lazy<T> _instance = new Lazy<T>(() => { return SingletonBase<T>.CreateSingletonInstance(); });
        #endregion
    }

    /// <summary>
    /// CT is the concrete type that is created, and IT is the type that Instance exposes.
    /// </summary>
    public abstract class SingletonBase<IT, CT> where IT : class where CT : IT
    {
        #region Constructors.
        /// <summary>
        /// Initialize an instance of the object.
        /// </summary>
        protected SingletonBase()
        {
        }

        #endregion

        #region Properties.
        /// <summary>
        /// Gets the instance of the object with type being IT.
        /// It is read-only.
        /// </summary>
        public static IT Instance { get { return _instance.Value; } }

        /// <summary>
        /// Creates a singleton instance of type CT.
        /// </summary>
        private static IT CreateSingletonInstance()
        {
            // CT must have a parameterless constructor, which may be non-public, or Activator
            // throws when Instance is first read.
            return Activator.CreateInstance(typeof(CT), true) as IT;
        }
        #endregion

        #region Fields

        /// <summary>
        /// An instance of Lazy<T> class.
        /// See https://msdn.microsoft.com/en-us/library/dd997286(v=vs.110).aspx
        /// </summary>
        private static readonly Lazy<IT> _instance = new Lazy<IT>(() => { return SingletonBase<IT, CT>.CreateSingletonInstance(); });
        #endregion
    }
}
