using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 全局缓存管理器
/// </summary>
public class CacheManager
{
	
	/// <summary>
	/// All members are static; an instance holds no state of its own.
	/// </summary>
	public	CacheManager(){
		
		
	}
	
	//静态存储实体,用来存储已经访问过的SQL语句,快速缓存,本次运行周期有效果
    private static Dictionary<string, object> storage = new Dictionary<string, object>();

    /// <summary>
    /// 判断键值是否存在
    /// </summary>
    /// <param name="key"></param>
    public static bool IsExist(string key)
    {
        return storage.ContainsKey(key);
    }
	
    /// <summary>
    /// 向管理器中添加缓存
    /// </summary>
    /// <param name="key"></param>
	/// <param name="value"></param>
    public static void Set(string key, object value)
    {
        // Overwrites an existing key instead of letting Add throw on a duplicate.
        if (storage.ContainsKey(key))
        {
            storage.Remove(key);
        }
        storage.Add(key, value);
    }

	
    /// <summary>
    /// 通过关键字获取相关数据
    /// </summary>
    /// <param name="key"></param>
    public static object Get(string key)
    {
        object result;
        bool flag = storage.TryGetValue(key, out result);
        if (flag)
        {
            return result;
        }
        // Get cannot tell a missing key from a stored null; callers use IsExist for that.
        return null;
    }
    /// <summary>
    /// 清除所有缓存数据
    /// </summary>
    public static void Clear()
    {
        // Drops both cached rows and remembered misses, so every lookup after this goes back to
        // SQLite.
        storage.Clear();
    }
}
