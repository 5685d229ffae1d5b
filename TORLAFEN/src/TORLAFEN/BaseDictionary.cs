using System.Collections.Generic;

namespace TORLAFEN
{
    /// <summary>
    /// 我们自已的字典类，其中添加了我们需要额外功能.
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    public class BaseDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IBaseDictionary<TKey, TValue>
    {
        #region IBaseDictionary<TKey,TValue> 成员

        /// <summary>
        /// 添加一个进去搜索得到的列表变更为这种(通过索引访问的安全列表)类型，与搜索得到的列表进行交互。
        /// You can just use this list for search,not for like List.Add or List.Remove.
        /// </summary>
        /// <returns></returns>
        public List<TKey> Keys
        {
            // Hides the base Keys with a fresh copy, so changing the returned list never touches
            // the dictionary.
            get { return new List<TKey>(base.Keys); }
        }

        /// <summary>
        /// A snapshot copy of the values, taken when called.
        /// </summary>
        public List<TValue> Values
        {
            get { return new List<TValue>(base.Values); }
        }

        #endregion
    }
}
