using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// A dictionary that maps each key to a list of values.
    /// </summary>
    /// <typeparam name="TKey">Type of the keys.</typeparam>
    /// <typeparam name="TValue">Type of the values held in each key's list.</typeparam>
    internal class MultiDictionary<TKey, TValue> : Dictionary<TKey, List<TValue>>
    {
        #region Methods.
        /// <summary>
        /// Adds a value to the list of a key, creating the list when the key is new.
        /// </summary>
        /// <param name="key">A key.</param>
        /// <param name="value">A value to add to the key's list.</param>
        public void AddValue(TKey key, TValue value)
        {
            List<TValue> values;
            if (!this.TryGetValue(key, out values))
            {
                values = new List<TValue>();
                this.Add(key, values);
            }

            values.Add(value);
        }

        /// <summary>
        /// Removes a value from the list of a key.
        /// </summary>
        /// <param name="key">A key that is in the dictionary.</param>
        /// <param name="value">A value to remove from the key's list.</param>
        public void RemoveValue(TKey key, TValue value)
        {
            this[key].Remove(value);
        }
        #endregion
    }
}
