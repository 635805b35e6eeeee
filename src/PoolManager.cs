using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps up to MAX_PER_TYPE spare components of each type for reuse instead of destroying them.
/// </summary>
public class PoolManager
{
	private const int MAX_PER_TYPE = 20;
	private static Dictionary<Type, List<object>> pools = new Dictionary<Type, List<object>> ();

	private static List<object> poolOf (Type type)
	{
		List<object> pool;
		if (!pools.TryGetValue (type, out pool)) {
			pool = new List<object> ();
			pools [type] = pool;
		}
		return pool;
	}

	/// <summary>
	/// A spare one, still in the pool until removeOne takes it out; null when there is none.
	/// </summary>
	public static T getFromPool<T> () where T : class
	{
		List<object> pool = poolOf (typeof(T));
		return pool.Count > 0 ? pool [pool.Count - 1] as T : null;
	}

	public static void removeOne<T> (T item)
	{
		poolOf (typeof(T)).Remove (item);
	}

	public static bool returnToPool<T> (MonoBehaviour item)
	{
		List<object> pool = poolOf (typeof(T));
		if (item == null || pool.Count >= MAX_PER_TYPE || pool.Contains (item))
			return false;
		pool.Add (item);
		return true;
	}
}
