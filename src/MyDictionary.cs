/*
 * Adds to Dictionary a typed lookup that converts the stored value with Convert.ChangeType. It
 * returns default(T) when the key is missing, the value is null, or the lookup or conversion
 * fails.
 */
using System;
using System.Collections.Generic;

namespace MemberClient
{
    public class MyDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {

        /// <summary>
        /// 根据Key获取Value数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public T GetTypeData<T>(TKey key)
        {
            T v = default(T);
            try
            {
                TValue tv = default(TValue);
                if (TryGetValue(key, out tv))
                {
                    if (tv != null)
                    {
                        try
                        {
                            // ChangeType needs an IConvertible value: a stored "12" read as int
                            // gives 12, while "abc" read as int is logged and gives 0.
                            v = (T)Convert.ChangeType(tv, typeof(T));
                        }
                        catch (Exception ex)
                        {
                            Program.g_HSLog.Write(ex);
                            v = default(T);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches errors from TryGetValue itself, such as a null key; they are logged and
                // default(T) is returned.
                Program.g_HSLog.Write(ex);

            }
            return v;
        }
    }
}
