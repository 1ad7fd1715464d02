/*
 * Stores each value in the base dictionary under its second key, and keyMap maps the first key to
 * that second key, so a value can be removed by either key. AddVal refuses a pair when either key
 * is already present. Calling the inherited Add or Remove directly bypasses keyMap.
 */
using System;
using System.Collections.Generic;

public class TwoKeyDictionary<k1, k2, T> : Dictionary<object, T>
{
	public bool AddVal(k1 key1Val, k2 key2Val, T val)
	{
		bool result;
		if (this.keyMap.ContainsKey(key1Val))
		{
			result = false;
		}
		else if (base.ContainsKey(key2Val))
		{
			result = false;
		}
		else
		{
			base.Add(key2Val, val);
			this.keyMap.Add(key1Val, key2Val);
			result = true;
		}
		return result;
	}

	public bool RemoveByKey1(k1 key1Val)
	{
		bool result;
		if (!this.keyMap.ContainsKey(key1Val))
		{
			result = false;
		}
		else if (!base.ContainsKey(this.keyMap[key1Val]))
		{
			result = false;
		}
		else
		{
			base.Remove(this.keyMap[key1Val]);
			this.keyMap.Remove(key1Val);
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Finding the first key takes a linear scan of keyMap. Removing inside the loop works only
	/// because the loop stops at once.
	/// </summary>
	public bool RemoveByKey2(k2 key2Val)
	{
		bool result;
		if (!base.ContainsKey(key2Val))
		{
			result = false;
		}
		else
		{
			base.Remove(key2Val);
			using (Dictionary<k1, k2>.Enumerator enumerator = this.keyMap.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<k1, k2> keyValuePair = enumerator.Current;
					if (keyValuePair.Value.Equals(key2Val))
					{
						this.keyMap.Remove(keyValuePair.Key);
						break;
					}
				}
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Calls callback with (key, value) for each entry. The callback must not modify this
	/// dictionary, since that ends the enumeration with InvalidOperationException.
	/// </summary>
	public void Loop(Delegate callback)
	{
		using (Dictionary<object, T>.Enumerator enumerator = base.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<object, T> keyValuePair = enumerator.Current;
				callback.DynamicInvoke(new object[]
				{
					keyValuePair.Key,
					keyValuePair.Value
				});
			}
		}
	}

	private Dictionary<k1, k2> keyMap = new Dictionary<k1, k2>();
}
