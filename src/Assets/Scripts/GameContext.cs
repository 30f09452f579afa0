/// <summary>
/// 全局键值对
/// </summary>
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Reflection;

/// <summary>
/// Keeps two stores of named values. The first is a set of in-memory dictionaries, one per value
/// type, used by GetKv/SetKv. The second is Unity PlayerPrefs, used by GetKvPref/SetKvPref. Every
/// set call notifies three groups of listeners registered for that key. A separate table maps keys
/// to answer functions that Ask invokes. Typed properties near the end wrap fixed keys for saved
/// counters and UI text.
/// </summary>
public class GameContext : Singleton<GameContext>
{
    /// <summary>
    /// The constructor body runs after the field initializers, so the listener tables already
    /// exist. No caller can have registered on this instance yet, so the broadcasts fired by the
    /// set calls below reach empty lists. Each call still leaves an empty listener list for its
    /// key, typed by the value passed: int for the counters, float for AC_UNDERGROUND_RANK and
    /// string for the texts.
    /// </summary>
    public GameContext()
    {
        // Each counter is written only when PlayerPrefs lacks the key, so values saved in earlier
        // sessions survive construction. On a first run every counter starts at 0.
        if (!ContainsKvPref(AC_MILE_PLAYED))
            SetKvPref(AC_MILE_PLAYED, 0);

        if (!ContainsKvPref(AC_WIN_COUNT))
            SetKvPref(AC_WIN_COUNT, 0);

        if (!ContainsKvPref(AC_LEVEL))
            SetKvPref(AC_LEVEL, 0);

        if (!ContainsKvPref(AC_VEHICLE))
            SetKvPref(AC_VEHICLE, 0);

        if (!ContainsKvPref(AC_CLASS_D))
            SetKvPref(AC_CLASS_D, 0);
        if (!ContainsKvPref(AC_CLASS_C))
            SetKvPref(AC_CLASS_C, 0);
        if (!ContainsKvPref(AC_CLASS_B))
            SetKvPref(AC_CLASS_B, 0);
        if (!ContainsKvPref(AC_CLASS_A))
            SetKvPref(AC_CLASS_A, 0);
        if (!ContainsKvPref(AC_CLASS_S))
            SetKvPref(AC_CLASS_S, 0);

        if (!ContainsKvPref(AC_UNDERGROUND))
            SetKvPref(AC_UNDERGROUND, 0);

        // Seeded with 0.0f rather than 0, so T is inferred as float and the key is written through
        // PlayerPrefs.SetFloat. That matches the float getter of ac_underground_rank.
        if (!ContainsKvPref(AC_UNDERGROUND_RANK))
            SetKvPref(AC_UNDERGROUND_RANK, 0.0f);

        if (!ContainsKvPref(AC_NITRO))
            SetKvPref(AC_NITRO, 0);

        if (!ContainsKvPref(AC_CASH))
            SetKvPref(AC_CASH, 0);

        if (!ContainsKvPref(AC_LEGEND))
            SetKvPref(AC_LEGEND, 0);

        if (!ContainsKvPref(AC_UPGRADE))
            SetKvPref(AC_UPGRADE, 0);

        if (!ContainsKvPref(AC_COLLECTOR))
            SetKvPref(AC_COLLECTOR, 0);

        if (!ContainsKvPref(AC_LASTSECOND))
            SetKvPref(AC_LASTSECOND, 0);

        if (!ContainsKvPref(AC_GOLD))
            SetKvPref(AC_GOLD, 0);

        if (!ContainsKvPref(AC_FIX))
            SetKvPref(AC_FIX, 0);

        if (!ContainsKvPref(AC_QUICKUPGRADE))
            SetKvPref(AC_QUICKUPGRADE, 0);

        if (!ContainsKvPref(AC_DAILY))
            SetKvPref(AC_DAILY, 0);

        //商品标题
        SetKv(TXT_GOLDSHOP_1, "A Few Coins");
        // These texts go to the in-memory string dictionary, not to PlayerPrefs, and are
        // overwritten on every construction without a check. The matching txt_* properties repeat
        // the same strings as fallbacks for when an entry is missing.
        SetKv(TXT_GOLDSHOP_2, "Pile of Coins");
        SetKv(TXT_GOLDSHOP_3, "Bag of Coins");
        SetKv(TXT_GOLDSHOP_4, "Sack of Coins");
        SetKv(TXT_GOLDSHOP_5, "Box of Coins");
        SetKv(TXT_GOLDSHOP_6, "Chest of Coins");
        //新手教程
        SetKv(TXT_TUTORIAL_1, "[87CEFA]Tap[-] the gas pedal to keep the green light flashing.");
        // The bracketed tokens are stored verbatim as part of the string; nothing in this class
        // reads or strips them.
        SetKv(TXT_TUTORIAL_2, "[87CEFA]Tap [-]the shift pedal to shift up a gear.");
        SetKv(TXT_TUTORIAL_3, "[87CEFA]Shift up[-] when the [7fff00]green light [-]is flashing.");
        //提示文本
        SetKv(TXT_UNDERGROUND, "Buy a ticket and compete against real racers around the world.");
        SetKv(TXT_MECHANIC, "Maintain your engine and reduce Damage.");
        SetKv(TXT_AGENT, "Offer you a bonus when you win.");
        // This text and the next two contain a {0} placeholder that a one-argument string.Format
        // fills. For example, 7 turns the level-up text into "Level up to Lv.7!".
        SetKv(TXT_AGENT_BOUGHT, "Sponsor will offer you abonus for another {0} races.Don't lose!");
        SetKv(TXT_LEVELUP, "Level up to Lv.{0}!");
        SetKv(TXT_ACHIEVEMENT, "Achieve complete!{0}!");
        SetKv(TXT_TIPS_1, "Rule NO.1:Buy a fast car!");
        SetKv(TXT_TIPS_2, "Maintain your engine often.");
        SetKv(TXT_TIPS_3, "Earning cash in regular race is much easier.");
        SetKv(TXT_TIPS_4, "Upgrade your car to reach higher speed.");
        SetKv(TXT_TIPS_5, "Compete with Real Players in Underground Race.");
		//通知文本
		SetKv(TXT_NOTIFICATION_UPGRADE_TITLE,"Upgrade Complete");
		// The notification title/content pairs are stored like the other texts: in memory only,
		// reset by each construction.
		SetKv(TXT_NOTIFICATION_UPGRADE_CONTENT,"Let's try the new part and earn some cash.");
		SetKv(TXT_NOTIFICATION_MECHANIC_TITLE,"Ready For Race");
		SetKv(TXT_NOTIFICATION_MECHANIC_CONTENT,"Mechanic has maintained your engine.");
		SetKv(TXT_NOTIFICATION_DAILYREWARD_TITLE,"Cash For You");
		SetKv(TXT_NOTIFICATION_DAILYREWARD_CONTENT,"Here is a daily reward for you.");
    }

    /// <summary>
    /// Hashtable keyed by the boxed key object. The values are Func&lt;TInput,TResult&gt; or
    /// Func&lt;TResult&gt; delegates, so Ask must use the same type arguments that were used to
    /// register.
    /// </summary>
    protected Hashtable answerFuncs = new Hashtable();
    /// <summary>
    /// Maps a System.Type to its Dictionary&lt;string,T&gt;. The same key string can live
    /// independently in several typed dictionaries at once.
    /// </summary>
    protected Hashtable kvDictTable = new Hashtable();    //键值对字典
    /// <summary>
    /// A Hashtable rather than a typed Dictionary, so one table can hold listener lists of
    /// different T, one list per key.
    /// </summary>
    protected Hashtable kvListeners = new Hashtable();
    /// <summary>
    /// These listeners receive the old and new values boxed as object, whatever T the set call
    /// used.
    /// </summary>
    protected Dictionary<string, List<Action<string, object, object, object[]>>> objListeners = new Dictionary<string, List<Action<string, object, object, object[]>>>();
    /// <summary>
    /// These listeners receive only the key and the messages, not the values.
    /// </summary>
    protected Dictionary<string, List<Action<string, object[]>>> keyListeners = new Dictionary<string, List<Action<string, object[]>>>();

    /// <summary>
    /// Creates and registers the dictionary for T on first use, so callers never get null and later
    /// calls return the same instance.
    /// </summary>
    public Dictionary<string, T> GetDict<T>()
    {
        Dictionary<string, T> res = null;
        if (kvDictTable.ContainsKey(typeof(T)))
        {
            res = kvDictTable[typeof(T)] as Dictionary<string, T>;
        }
        else
        {
            res = new Dictionary<string, T>();
            kvDictTable.Add(typeof(T), res);
        }

        return res;
    }

    /// <summary>
    /// Lets T be inferred from a value. The argument is not otherwise read, so GetDict(5) returns
    /// the int dictionary.
    /// </summary>
    public Dictionary<string, T> GetDict<T>(T t)
    {
        return GetDict<T>();
    }

    /// <summary>
    /// A lookup by runtime type that creates nothing. It returns null while no generic call has yet
    /// built a dictionary for that type.
    /// </summary>
    public IDictionary GetDict(Type type)
    {
        if (kvDictTable.ContainsKey(type))
            return kvDictTable[type] as IDictionary;

        return null;
    }

    /// <summary>
    /// Goes through GetDict&lt;T&gt;, so asking alone creates an empty dictionary for T. Only the
    /// in-memory store is checked, never PlayerPrefs.
    /// </summary>
    public bool ContainsKey<T>(string key)
    {
        Dictionary<string, T> dict = GetDict<T>();
        return dict.ContainsKey(key);
    }

    /// <summary>
    /// Caches GetMethodName results per key. Entries are never removed.
    /// </summary>
    protected Dictionary<string, string> methodNameDict = new Dictionary<string, string>();
    /// <summary>
    /// Resolves a key to a MethodInfo that yields its value. It tries, in order: a public property
    /// whose name equals the key, the cache, the typed dictionaries, then PlayerPrefs probes.
    /// GetProperty is case-sensitive here, so "ac_cash" finds the parameterless property getter,
    /// while "Ac_Cash" goes on to the later steps and gets a getter taking the key string.
    /// </summary>
    public MethodInfo GetMethodInfo(string key)
    {
        MethodInfo method = null;

        PropertyInfo propertyInfo = null;
        var type = GetType();
        propertyInfo = type.GetProperty(key);
        if (propertyInfo != null)
        {
            method = propertyInfo.GetGetMethod();
            return method;
        }
        //查找缓存
        if (methodInfoDict.TryGetValue(key, out method))
            return method;

        //先对键值对分类查找
        if (ContainsKey<int>(key))
        {
            // The dictionaries are tested in the order int, float, bool, string, so a key stored
            // in more than one resolves to the first. GetKv<T> inserts missing keys, so a key read
            // even once as int is routed here afterwards. The generic GetKv(string) is closed over
            // int and cached, so later calls skip the search.
            var getMethod = GetType().GetMethod("GetKv", new Type[] { typeof(string) });//方法签名为(typeof(string))调用单参数的
            method = getMethod.MakeGenericMethod(typeof(int));//添加泛参类型
            methodInfoDict[key] = method;//添加缓存
            return method;
        }
        else if (ContainsKey<float>(key))
        {
            var getMethod = GetType().GetMethod("GetKv", new Type[] { typeof(string) });
            method = getMethod.MakeGenericMethod(typeof(float));
            methodInfoDict[key] = method;
            return method;
        }
        else if (ContainsKey<bool>(key))
        {
            var getMethod = GetType().GetMethod("GetKv", new Type[] { typeof(string) });
            method = getMethod.MakeGenericMethod(typeof(bool));
            methodInfoDict[key] = method;
            return method;
        }
        else if (ContainsKey<string>(key))
        {
            var getMethod = GetType().GetMethod("GetKv", new Type[] { typeof(string) });
            method = getMethod.MakeGenericMethod(typeof(string));
            methodInfoDict[key] = method;
            return method;
        }

        else
        {
            // Reads PlayerPrefs with a sentinel default; any other result means the key holds an
            // int. For example, Ac_Cash saved as 250 returns 250, which differs from -1234, so the
            // int getter is chosen. A stored int exactly equal to the sentinel reads the same as
            // an absent key and falls through to the next probe.
            int testInt = -1234;
            int temInt = GetKvPref<int>(key, testInt);
            if (temInt != testInt)
            {
                var getMethod = GetType().GetMethod("GetKvPref", new Type[] { typeof(string) });
                method = getMethod.MakeGenericMethod(typeof(int));//添加泛参类型
                methodInfoDict[key] = method;
                return method;
            }

            // Compared with a 0.1 tolerance rather than equality, so a stored float within 0.1 of
            // the sentinel falls through as if absent.
            float testFloat = -1234.5677f;
            float temFloat = GetKvPref<float>(key, testFloat);
            if (Mathf.Abs(temFloat - testFloat) > 0.1f)
            {
                var getMethod = GetType().GetMethod("GetKvPref", new Type[] { typeof(string) });
                method = getMethod.MakeGenericMethod(typeof(float));//添加泛参类型
                methodInfoDict[key] = method;
                return method;
            }

            // A stored string equal to the sentinel text is likewise treated as absent.
            string testString = "justTestKey";
            string temString = GetKvPref<string>(key, testString);
            if (temString != testString)
            {
                var getMethod = GetType().GetMethod("GetKvPref", new Type[] { typeof(string) });
                method = getMethod.MakeGenericMethod(typeof(string));//添加泛参类型
                methodInfoDict[key] = method;
                return method;
            }

            {
                // Reached when no probe matched, including keys missing from both stores. Such a
                // key is cached with the bool getter, and reading it then gives false, because
                // GetInt falls back to 0.
                var getMethod = GetType().GetMethod("GetKvPref", new Type[] { typeof(string) });
                method = getMethod.MakeGenericMethod(typeof(bool));//添加泛参类型
                methodInfoDict[key] = method;
                return method;
            }
        }
    }

    /// <summary>
    /// Uses the same resolution order as GetMethodInfo but without the property step, and returns a
    /// label such as "GetKv&lt;int&gt;". It keeps its own cache, so its answer for a key is fixed
    /// by its own first call, not by GetMethodInfo's.
    /// </summary>
    public string GetMethodName(string key)
    {
        string name = string.Empty;

        //查找缓存
        if (methodNameDict.TryGetValue(key, out name))
            return name;

        //先对键值对分类查找
        if (ContainsKey<int>(key))
        {
            // The label is cached, so later calls return it even if the key later appears in
            // another typed dictionary.
            name = "GetKv<int>";
            methodNameDict[key] = name;//添加缓存
            return name;
        }
        else if (ContainsKey<float>(key))
        {
            name = "GetKv<float>";
            methodNameDict[key] = name;
            return name;
        }
        else if (ContainsKey<bool>(key))
        {
            name = "GetKv<bool>";
            methodNameDict[key] = name;
            return name;
        }
        else if (ContainsKey<string>(key))
        {
            name = "GetKv<string>";
            methodNameDict[key] = name;
            return name;
        }

        else
        {
            // Same sentinel probes as in GetMethodInfo, with the same fall-through rules.
            int testInt = -1234;
            int temInt = GetKvPref<int>(key, testInt);
            if (temInt != testInt)
            {
                name = "GetKvPref<int>";
                methodNameDict[key] = name;
                return name;
            }

            float testFloat = -1234.5677f;
            float temFloat = GetKvPref<float>(key, testFloat);
            if (Mathf.Abs(temFloat - testFloat) > 0.1f)
            {
                name = "GetKvPref<float>";
                methodNameDict[key] = name;
                return name;
            }

            string testString = "justTestKey";
            string temString = GetKvPref<string>(key, testString);
            if (temString != testString)
            {
                name = "GetKvPref<string>";
                methodNameDict[key] = name;
                return name;
            }

            {
                // The default label for keys found in no dictionary and by no probe.
                name = "GetKvPref<bool>";
                methodNameDict[key] = name;
                return name;
            }
        }
    }

    /// <summary>
    /// Caches GetMethodInfo results. Entries are never removed, so a key's resolved getter stays
    /// fixed for the life of the instance.
    /// </summary>
    protected Dictionary<string, MethodInfo> methodInfoDict = new Dictionary<string, MethodInfo>();
    /// <summary>
    /// Per-key reader delegates used by GetValue. Each returns the value boxed as IComparable,
    /// which int, float, bool and string all implement.
    /// </summary>
    protected Dictionary<string, Func<string, IComparable>> methodDict = new Dictionary<string, Func<string, IComparable>>();

    /// <summary>
    /// Reads a key without knowing its type. It uses the same dictionary order and PlayerPrefs
    /// probes as GetMethodInfo but caches a lambda instead of reflection. For example, with 3 wins
    /// saved and no in-memory entry, the first call for "Ac_Win_Count" gets 3 from the int probe,
    /// caches k =&gt; GetKvPref&lt;int&gt;(k) and returns 3. Later calls run the lambda and see
    /// updated counts.
    /// </summary>
    public IComparable GetValue(string key)
    {
        Func<string, IComparable> method = null;
        IComparable res = null;

        //查找缓存
        if (methodDict.TryGetValue(key, out method))
        {
            res = method(key);
            return res;
        }

        //先对键值对分类查找
        if (ContainsKey<int>(key))
        {
            // The lambda calls GetKv<int> each time, so the value is read live; only the choice of
            // type is cached.
            method = k => GetKv<int>(k);
            methodDict[key] = method;//添加缓存
            res = method(key);
            return res;
        }
        else if (ContainsKey<float>(key))
        {
            method = k => GetKv<float>(k);
            methodDict[key] = method;
            res = method(key);
            return res;
        }

        else if (ContainsKey<bool>(key))
        {
            method = k => GetKv<bool>(k);
            methodDict[key] = method;
            res = method(key);
            return res;
        }
        else if (ContainsKey<string>(key))
        {
            method = k => GetKv<string>(k);
            methodDict[key] = method;
            res = method(key);
            return res;
        }

        else
        {
            // PlayerPrefs probes in the order int, float, string, using the same sentinels and
            // tolerance as the other resolvers.
            int testInt = -1234;
            int temInt = GetKvPref<int>(key, testInt);
            if (temInt != testInt)
            {
                method = k => GetKvPref<int>(k);
                methodDict[key] = method;
                res = method(key);
                return res;
            }

            float testFloat = -1234.5677f;
            float temFloat = GetKvPref<float>(key, testFloat);
            if (Mathf.Abs(temFloat - testFloat) > 0.1f)
            {
                method = k => GetKvPref<float>(k);//添加泛参类型
                methodDict[key] = method;
                res = method(key);
                return res;
            }

            string testString = "justTestKey";
            string temString = GetKvPref<string>(key, testString);
            if (temString != testString)
            {
                method = k => GetKvPref<string>(k);//添加泛参类型
                methodDict[key] = method;
                res = method(key);
                return res;
            }

            {
                // Unknown keys resolve to the bool reader and return false on this and every later
                // call.
                method = k => GetKvPref<bool>(k);//添加泛参类型
                methodDict[key] = method;
                res = method(key);
                return res;
            }
        }
    }

    /// <summary>
    /// When the key is absent, listeners receive default(T) as the old value. For example, a first
    /// SetKv("score", 10) notifies with old 0 and new 10. Listeners are called in the order typed,
    /// object, key-only. Each loop counts down, so a listener that removes itself during its
    /// callback does not shift the entries still to be visited.
    /// </summary>
    public void SetKv<T>(string key, T value, params object[] messages)
    {
        T oldValue = default(T);
        Dictionary<string, T> dict = GetDict<T>();

        if (dict.ContainsKey(key))
            oldValue = dict[key];

        dict[key] = value;

        #region 广播
        // Only listeners registered with the same T as this call are reached; the typed list is
        // chosen by T.
        List<Action<string, T, T, object[]>> listeners = GetListeners<T>(key);
        for (int i = listeners.Count - 1; i >= 0; i--)
            listeners[i](key, oldValue, value, messages);

        List<Action<string, object, object, object[]>> objListeners = GetObjListeners(key);
        for (int i = objListeners.Count - 1; i >= 0; i--)
            objListeners[i](key, oldValue, value, messages);

        // Exceptions from key-only listeners are caught and ignored, and the rest still run.
        // Exceptions from typed or object listeners propagate and stop the broadcast, with the new
        // value already stored.
        List<Action<string, object[]>> keyListeners = GetKeyListeners(key);
        for (int i = keyListeners.Count - 1; i >= 0; i--)
        {
            try
            {
                keyListeners[i](key, messages);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// 通过函数设置
    /// </summary>
    public void SetKv<T>(string key, Func<T, T> editFunc, params object[] messages)
    {
        // GetKv stores default(T) when the key is missing, so the edit starts from it. For
        // example, a missing int key with x => x + 5 becomes 5, and listeners see 0 → 5.
        var value = GetKv<T>(key);
        var newValue = editFunc(value);
        SetKv(key, newValue, messages);
    }

    /// <summary>
    /// Passes default(T), which becomes the stored value when the key is missing.
    /// </summary>
    public T GetKv<T>(string key)
    {
        return GetKv<T>(key, default(T));
    }

    /// <summary>
    /// Reading a missing key writes defValue into the dictionary without notifying anyone. The
    /// first default supplied becomes the stored value: GetKv&lt;string&gt;("k","a") followed by
    /// GetKv&lt;string&gt;("k","b") returns "a" both times.
    /// </summary>
    public T GetKv<T>(string key, T defValue)
    {
        T res = defValue;
        Dictionary<string, T> dict = GetDict<T>();

        if (dict.ContainsKey(key))
            res = dict[key];
        else
            dict[key] = res;

        return res;
    }

    /// <summary>
    /// 包含键
    /// </summary>
    /// <returns><c>true</c>, if contains was messaged, <c>false</c> otherwise.</returns>
    /// <param name="key">Key.</param>
    public bool ContainsKvPref(string key)
    {
        // Checks PlayerPrefs only, whatever type the key was saved with.
        return PlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// 设置键值对
    /// 注意泛参只能是String,Int,Float,bool
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    public void SetKvPref<T>(string key, T value, params object[] messages)
    {
        // The old value comes from the no-default overload, so a missing key reports 0, 0f, "" or
        // false. Only the four listed type codes are written. For any other T nothing reaches
        // PlayerPrefs, yet the broadcast below still runs.
        T oldValue = GetKvPref<T>(key);
        switch (Type.GetTypeCode(typeof(T)))
        {
            case TypeCode.String:
                PlayerPrefs.SetString(key, value.ToString());
                break;

            case TypeCode.Int32:
                PlayerPrefs.SetInt(key, (int)Convert.ChangeType(value, typeof(int)));
                break;

            case TypeCode.Single:
                PlayerPrefs.SetFloat(key, (float)Convert.ChangeType(value, typeof(float)));
                break;

            case TypeCode.Boolean:
                // A bool is stored as int 1 or 0; GetKvPref<bool> reads it back by comparing with
                // 1.
                PlayerPrefs.SetInt(key, (bool)Convert.ChangeType(value, typeof(bool)) ? 1 : 0);
                break;
        }

        #region 广播
        // Same order and countdown as in SetKv, except that exceptions from key-only listeners are
        // not caught here.
        List<Action<string, T, T, object[]>> listeners = GetListeners<T>(key);
        for (int i = listeners.Count - 1; i >= 0; i--)
            listeners[i](key, oldValue, value, messages);

        List<Action<string, object, object, object[]>> objListeners = GetObjListeners(key);
        for (int i = objListeners.Count - 1; i >= 0; i--)
            objListeners[i](key, oldValue, value, messages);

        List<Action<string, object[]>> keyListeners = GetKeyListeners(key);
        for (int i = keyListeners.Count - 1; i >= 0; i--)
            keyListeners[i](key, messages);
        #endregion
    }

    /// <summary>
    /// 通过函数设置
    /// </summary>
    public void SetKvPref<T>(string key, Func<T, T> editFunc)
    {
        // The messages parameter is absent, so listeners notified by this overload receive an
        // empty messages array.
        var value = GetKvPref<T>(key);
        var newValue = editFunc(value);
        SetKvPref(key, newValue);
    }

    /// <summary>
    /// 获取键值对
    /// 
    /// </summary>
    /// <returns>The message pre.</returns>
    /// <param name="key">Key.</param>
    /// <typeparam name="T">The type parameter.</typeparam>
    public T GetKvPref<T>(string key)
    {
        // With no default, a missing key yields PlayerPrefs' own fallback: 0, 0f or an empty
        // string. A T outside the four types returns default(T) without touching PlayerPrefs.
        T res = default(T);
        switch (Type.GetTypeCode(typeof(T)))
        {
            case TypeCode.String:
                res = (T)Convert.ChangeType(PlayerPrefs.GetString(key), typeof(T));
                break;

            case TypeCode.Int32:
                res = (T)Convert.ChangeType(PlayerPrefs.GetInt(key), typeof(T));
                break;

            case TypeCode.Single:
                res = (T)Convert.ChangeType(PlayerPrefs.GetFloat(key), typeof(T));
                break;

            case TypeCode.Boolean:
                // Any stored int other than 1, including 0, reads as false.
                res = (T)Convert.ChangeType(PlayerPrefs.GetInt(key) == 1, typeof(T));
                break;
        }
        return res;
    }

    /// <summary>
    /// 获取键值对
    /// 
    /// </summary>
    /// <returns>The message pre.</returns>
    /// <param name="key">Key.</param>
    /// <param name="defValue">Def value.</param>
    /// <typeparam name="T">The type parameter.</typeparam>
    public T GetKvPref<T>(string key, T defValue)
    {
        // The default is converted to the stored type before being passed, and PlayerPrefs returns
        // it when the key is missing. The ac_* getters rely on this to read 0 for unsaved
        // counters.
        T res = default(T);
        switch (Type.GetTypeCode(typeof(T)))
        {
            case TypeCode.String:
                res = (T)Convert.ChangeType(PlayerPrefs.GetString(key, defValue.ToString()), typeof(T));
                break;

            case TypeCode.Int32:
                res = (T)Convert.ChangeType(PlayerPrefs.GetInt(key, (int)(Convert.ChangeType(defValue, typeof(int)))), typeof(T));
                break;

            case TypeCode.Single:
                res = (T)Convert.ChangeType(PlayerPrefs.GetFloat(key, (float)(Convert.ChangeType(defValue, typeof(float)))), typeof(T));
                break;

            case TypeCode.Boolean:
                res = (T)Convert.ChangeType(PlayerPrefs.GetInt(key, (bool)(Convert.ChangeType(defValue, typeof(bool))) ? 1 : 0), typeof(T));
                break;
        }
        return res;
    }

    /// <summary>
    /// 关注某键的变动
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="listener">Listener.</param>
    /// <typeparam name="T">The type parameter.</typeparam>
    public void RegisterKvListener<T>(string key, Action<string, T, T, object[]> listener)
    {
        // Contains uses delegate equality, so registering the same method on the same target twice
        // keeps a single entry.
        List<Action<string, T, T, object[]>> listeners = GetListeners<T>(key);
        if (!listeners.Contains(listener))
            listeners.Add(listener);
    }

    /// <summary>
    /// 取消关注
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="listener">Listener.</param>
    /// <typeparam name="T">The type parameter.</typeparam>
    public void UnregisterKvListener<T>(string key, Action<string, T, T, object[]> listener)
    {
        // Removes one matching entry; an unregistered listener is ignored.
        List<Action<string, T, T, object[]>> listeners = GetListeners<T>(key);
        if (listeners.Contains(listener))
            listeners.Remove(listener);
    }

    /// <summary>
    /// 获取某键全部的观察者
    /// </summary>
    /// <returns>The listeners.</returns>
    /// <param name="key">Key.</param>
    /// <typeparam name="T">The type parameter.</typeparam>
    public List<Action<string, T, T, object[]>> GetListeners<T>(string key)
    {
        // The first call for a key creates and stores a list typed by T. If the stored list was
        // built with another T, the cast gives null and a fresh list is returned without being
        // stored. So typed listeners of a key must use the same T as the first GetListeners call
        // for it, including the calls the constructor makes.
        List<Action<string, T, T, object[]>> listeners = null;
        if (kvListeners.ContainsKey(key))
            listeners = kvListeners[key] as List<Action<string, T, T, object[]>>;
        else
        {
            listeners = new List<Action<string, T, T, object[]>>();
            kvListeners[key] = listeners;
        }

        if (listeners == null)
        {
            listeners = new List<Action<string, T, T, object[]>>();
        }

        return listeners;
    }

    /// <summary>
    /// 关注某键的变动
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="listener">Listener.</param>
    public void RegisterObjListener(string key, Action<string, object, object, object[]> listener)
    {
        List<Action<string, object, object, object[]>> listeners = GetObjListeners(key);
        if (!listeners.Contains(listener))
            listeners.Add(listener);
    }

    /// <summary>
    /// 取消关注
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="listener">Listener.</param>
    public void UnregisterObjListener(string key, Action<string, object, object, object[]> listener)
    {
        List<Action<string, object, object, object[]>> listeners = GetObjListeners(key);
        if (listeners.Contains(listener))
            listeners.Remove(listener);
    }

    /// <summary>
    /// 获取某键全部的观察者
    /// </summary>
    /// <returns>The listeners.</returns>
    /// <param name="key">Key.</param>
    public List<Action<string, object, object, object[]>> GetObjListeners(string key)
    {
        // Creates and stores a list on first use. The null check also replaces a null stored
        // entry, so the caller always gets the stored list.
        List<Action<string, object, object, object[]>> listeners = null;
        if (objListeners.ContainsKey(key))
            listeners = objListeners[key];
        else
        {
            listeners = new List<Action<string, object, object, object[]>>();
            objListeners[key] = listeners;
        }

        if (listeners == null)
        {
            listeners = new List<Action<string, object, object, object[]>>();
            objListeners[key] = listeners;
        }

        return listeners;
    }

    /// <summary>
    /// 关注某键的变动
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="listener">Listener.</param>
    public void RegisterKeyListener(string key, Action<string, object[]> listener)
    {
        // Duplicate registrations are skipped, as with the other listener kinds.
        List<Action<string, object[]>> listeners = GetKeyListeners(key);
        if (!listeners.Contains(listener))
            listeners.Add(listener);
    }


    /// <summary>
    /// 取消关注
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="listener">Listener.</param>
    public void UnregisterKeyListener(string key, Action<string, object[]> listener)
    {
        List<Action<string, object[]>> listeners = GetKeyListeners(key);
        if (listeners.Contains(listener))
            listeners.Remove(listener);
    }

    /// <summary>
    /// 获取某键全部的观察者
    /// </summary>
    /// <returns>The listeners.</returns>
    /// <param name="key">Key.</param>
    public List<Action<string, object[]>> GetKeyListeners(string key)
    {
        // Creates and stores an empty list for an unknown key, so the set methods can loop over it
        // without a null check.
        List<Action<string, object[]>> listeners = null;
        if (keyListeners.ContainsKey(key))
            listeners = keyListeners[key];
        else
        {
            listeners = new List<Action<string, object[]>>();
            keyListeners[key] = listeners;
        }

        return listeners;
    }


    /// <summary>
    /// 注册应答
    /// </summary>
    /// <typeparam name="TKey">The 1st type parameter.</typeparam>
    /// <typeparam name="TInput">The 2nd type parameter.</typeparam>
    /// <typeparam name="TResult">The 3rd type parameter.</typeparam>
    /// <param name="key">Key.</param>
    /// <param name="answerFunc">Answer func.</param>
    public void AddAnswer<TKey, TInput, TResult>(TKey key, Func<TInput, TResult> answerFunc)
    {
        // The first registration for a key wins; later ones are ignored until RemoveAnswer. Keys
        // are compared as boxed objects, so int 1 and long 1 are different keys.
        if (!answerFuncs.ContainsKey(key))
            answerFuncs[key] = answerFunc;
    }

    /// <summary>
    /// 注册应答
    /// </summary>
    /// <typeparam name="TInput">The 1st type parameter.</typeparam>
    /// <typeparam name="TResult">The 2nd type parameter.</typeparam>
    /// <param name="key">Key.</param>
    /// <param name="answerFunc">Answer func.</param>
    public void AddAnswer<TInput, TResult>(int key, Func<TInput, TResult> answerFunc)
    {
        // Fixes TKey to int, so callers can pass int keys without naming three type arguments.
        AddAnswer<int, TInput, TResult>(key, answerFunc);
    }

    /// <summary>
    /// 注册应答
    /// </summary>
    /// <typeparam name="TKey">The 1st type parameter.</typeparam>
    /// <typeparam name="TResult">The 2nd type parameter.</typeparam>
    /// <param name="key">Key.</param>
    /// <param name="answerFunc">Answer func.</param>
    public void AddAnswer<TKey, TResult>(TKey key, Func<TResult> answerFunc)
    {
        // Shares the table with the input-taking answers, so one key holds only one answer of
        // either shape.
        if (!answerFuncs.ContainsKey(key))
            answerFuncs[key] = answerFunc;
    }

    /// <summary>
    /// 注册应答
    /// </summary>
    /// <typeparam name="TResult">The 1st type parameter.</typeparam>
    /// <param name="key">Key.</param>
    /// <param name="answerFunc">Answer func.</param>
    public void AddAnswer<TResult>(int key, Func<TResult> answerFunc)
    {
        // The int-keyed form of the no-input registration.
        AddAnswer<int, TResult>(key, answerFunc);
    }

    /// <summary>
    /// 撤销应答
    /// </summary>
    /// <param name="key">Key.</param>
    /// <typeparam name="TKey">The 1st type parameter.</typeparam>
    public void RemoveAnswer<TKey>(TKey key)
    {
        // Removing an absent key does nothing.
        answerFuncs.Remove(key);
    }

    /// <summary>
    /// 撤销应答
    /// </summary>
    /// <param name="key">Key.</param>
    public void RemoveAnswer(int key)
    {
        // The int-keyed form of RemoveAnswer.
        RemoveAnswer<int>(key);
    }

    /// <summary>
    /// 询问应答
    /// </summary>
    /// <typeparam name="TKey">The 1st type parameter.</typeparam>
    /// <typeparam name="TInput">The 2nd type parameter.</typeparam>
    /// <typeparam name="TResult">The 3rd type parameter.</typeparam>
    /// <param name="key">Key.</param>
    public TResult Ask<TKey, TInput, TResult>(TKey key, TInput input)
    {
        var res = default(TResult);
        // The Hashtable indexer gives null for an absent key, so an unregistered key returns
        // default(TResult). For example, Ask<int,string,int>(9, "x") with nothing registered
        // returns 0.
        if (answerFuncs[key] != null)
        {
            // TInput and TResult must match the registration exactly for this cast to yield the
            // delegate.
            Func<TInput, TResult> func = answerFuncs[key] as Func<TInput, TResult>;
            res = func(input);
        }
        return res;
    }

    /// <summary>
    /// 询问应答
    /// </summary>
    /// <typeparam name="TInput">The 1st type parameter.</typeparam>
    /// <typeparam name="TResult">The 2nd type parameter.</typeparam>
    /// <param name="key">Key.</param>
    public TResult Ask<TInput, TResult>(int key, TInput input)
    {
        return Ask<int, TInput, TResult>(key, input);
    }

    /// <summary>
    /// 询问应答
    /// </summary>
    /// <typeparam name="TKey">The 1st type parameter.</typeparam>
    /// <typeparam name="TResult">The 2nd type parameter.</typeparam>
    /// <param name="key">Key.</param>
    public TResult Ask<TKey, TResult>(TKey key)
    {
        var res = default(TResult);
        // As above, an absent key returns default(TResult) without calling anything.
        if (answerFuncs[key] != null)
        {
            // The cast needs the same TResult used in AddAnswer.
            Func<TResult> func = answerFuncs[key] as Func<TResult>;
            res = func();
        }
        return res;
    }

    /// <summary>
    /// 询问应答
    /// </summary>
    /// <typeparam name="TResult">The 1st type parameter.</typeparam>
    /// <param name="key">Key.</param>
    public TResult Ask<TResult>(int key)
    {
        // The int-keyed form of the no-input query.
        return Ask<int, TResult>(key);
    }

    // ------------------------------------------------------------------------
    public const string AC_MILE_PLAYED = "Ac_Mile_Played";
    /// <summary>
    /// Each ac_* property reads through GetKvPref with default 0 and writes through SetKvPref, so
    /// every change is saved and broadcast. For example, ac_win_count++ with 4 saved reads 4,
    /// writes 5 and notifies with old 4 and new 5.
    /// </summary>
    public int ac_mile_played
    {
        get { return GetKvPref<int>(AC_MILE_PLAYED, 0); }
        set { SetKvPref(AC_MILE_PLAYED, value); }
    }

    public const string AC_WIN_COUNT = "Ac_Win_Count";
    /// <summary>
    /// Reads 0 until the first write even if the constructor's seeding were skipped, because the
    /// getter supplies its own default.
    /// </summary>
    public int ac_win_count
    {
        get { return GetKvPref<int>(AC_WIN_COUNT, 0); }
        set { SetKvPref(AC_WIN_COUNT, value); }
    }

    /// <summary>
    /// 获取玩家等级
    /// </summary>
    public const string AC_LEVEL = "Ac_Level";
    public int ac_level
    {
        get { return GetKvPref<int>(AC_LEVEL, 0); }
        set { SetKvPref(AC_LEVEL, value); }
    }
    /// <summary>
    /// 获取车辆等级
    /// </summary>
    public const string AC_VEHICLE = "Ac_Vehicle";
    public int ac_vehicle
    {
        get { return GetKvPref<int>(AC_VEHICLE, 0); }
        set { SetKvPref(AC_VEHICLE, value); }
    }

    public const string AC_CLASS_D = "Ac_Class_D";
    public int ac_class_d
    {
        get { return GetKvPref<int>(AC_CLASS_D, 0); }
        set { SetKvPref(AC_CLASS_D, value); }
    }

    public const string AC_CLASS_C = "Ac_Class_C";
    public int ac_class_c
    {
        get { return GetKvPref<int>(AC_CLASS_C, 0); }
        set { SetKvPref(AC_CLASS_C, value); }
    }

    public const string AC_CLASS_B = "Ac_Class_B";
    public int ac_class_b
    {
        get { return GetKvPref<int>(AC_CLASS_B, 0); }
        set { SetKvPref(AC_CLASS_B, value); }
    }

    public const string AC_CLASS_A = "Ac_Class_A";
    public int ac_class_a
    {
        get { return GetKvPref<int>(AC_CLASS_A, 0); }
        set { SetKvPref(AC_CLASS_A, value); }
    }

    public const string AC_CLASS_S = "Ac_Class_S";
    public int ac_class_s
    {
        get { return GetKvPref<int>(AC_CLASS_S, 0); }
        set { SetKvPref(AC_CLASS_S, value); }
    }

    public const string AC_UNDERGROUND = "Ac_Underground";
    public int ac_underground
    {
        get { return GetKvPref<int>(AC_UNDERGROUND, 0); }
        set { SetKvPref(AC_UNDERGROUND, value); }
    }

    public const string AC_UNDERGROUND_RANK = "Ac_Underground_Rank";
    /// <summary>
    /// Stored with SetFloat. Reading this key as int through GetKvPref&lt;int&gt; does not go
    /// through this getter.
    /// </summary>
    public float ac_underground_rank
    {
        get { return GetKvPref<float>(AC_UNDERGROUND_RANK, 0f); }
        set { SetKvPref(AC_UNDERGROUND_RANK, value); }
    }

    /// <summary>
    /// 氮气
    /// </summary>
    public const string AC_NITRO = "Ac_Nitro";
    public int ac_nitro
    {
        get { return GetKvPref<int>(AC_NITRO, 0); }
        set { SetKvPref(AC_NITRO, value); }
    }
    /// <summary>
    /// 现金
    /// </summary>
    public const string AC_CASH = "Ac_Cash";
    /// <summary>
    /// Adding to this property is a read followed by a write; listeners see only the write, with
    /// the old and new totals.
    /// </summary>
    public int ac_cash
    {
        get { return GetKvPref<int>(AC_CASH, 0); }
        set { SetKvPref(AC_CASH, value); }
    }

    /// <summary>
    /// 皮肤
    /// </summary>
    public const string AC_LEGEND = "Ac_Legend";
    public int ac_legend
    {
        get { return GetKvPref<int>(AC_LEGEND, 0); }
        set { SetKvPref(AC_LEGEND, value); }
    }

    /// <summary>
    /// 幸运升级
    /// </summary>
    public const string AC_UPGRADE = "Ac_Upgrade";
    public int ac_upgrade
    {
        get { return GetKvPref<int>(AC_UPGRADE, 0); }
        set { SetKvPref(AC_UPGRADE, value); }
    }

    /// <summary>
    /// 雇主
    /// </summary>
    public const string AC_COLLECTOR = "Ac_Collector";
    public int ac_collector
    {
        get { return GetKvPref<int>(AC_COLLECTOR, 0); }
        set { SetKvPref(AC_COLLECTOR, value); }
    }

    /// <summary>
    /// 漂亮的逆转
    /// </summary>
    public const string AC_LASTSECOND = "Ac_LastSecond";
    public int ac_lastsecond
    {
        get { return GetKvPref<int>(AC_LASTSECOND, 0); }
        set { SetKvPref(AC_LASTSECOND, value); }
    }

    /// <summary>
    /// 金币
    /// </summary>
    public const string AC_GOLD = "Ac_Gold";
    /// <summary>
    /// Saved as an int like the other counters; values outside int range cannot be stored through
    /// this property.
    /// </summary>
    public int ac_gold
    {
        get { return GetKvPref<int>(AC_GOLD, 0); }
        set { SetKvPref(AC_GOLD, value); }
    }

    public const string AC_FIX = "Ac_FIX";
    public int ac_fix
    {
        get { return GetKvPref<int>(AC_FIX, 0); }
        set { SetKvPref(AC_FIX, value); }
    }

    public const string AC_QUICKUPGRADE = "Ac_QuickUpgrade";
    public int ac_quickupgrade
    {
        get { return GetKvPref<int>(AC_QUICKUPGRADE, 0); }
        set { SetKvPref(AC_QUICKUPGRADE, value); }
    }

    public const string AC_DAILY = "Ac_Daily";
    /// <summary>
    /// Last of the saved counters; every one follows the same read-default-0, save-and-broadcast
    /// pattern.
    /// </summary>
    public int ac_daily
    {
        get { return GetKvPref<int>(AC_DAILY, 0); }
        set { SetKvPref(AC_DAILY, value); }
    }

    public const string TXT_GOLDSHOP_1 = "txt_goldshop_1";
    /// <summary>
    /// Each txt_* property reads the in-memory string dictionary, falling back to its literal and
    /// storing it when missing. The setter broadcasts through SetKv but is not saved, and the next
    /// construction restores the constructor text.
    /// </summary>
    public string txt_goldshop_1
    {
        get { return GetKv<string>(TXT_GOLDSHOP_1, "A Few Coins"); }
        set { SetKv(TXT_GOLDSHOP_1, value); }
    }

    public const string TXT_GOLDSHOP_2 = "txt_goldshop_2";
    public string txt_goldshop_2
    {
        get { return GetKv<string>(TXT_GOLDSHOP_2, "Pile of Coins"); }
        set { SetKv(TXT_GOLDSHOP_2, value); }
    }
    public const string TXT_GOLDSHOP_3 = "txt_goldshop_3";
    public string txt_goldshop_3
    {
        get { return GetKv<string>(TXT_GOLDSHOP_3, "Bag of Coins"); }
        set { SetKv(TXT_GOLDSHOP_3, value); }
    }

    public const string TXT_GOLDSHOP_4 = "txt_goldshop_4";
    public string txt_goldshop_4
    {
        get { return GetKv<string>(TXT_GOLDSHOP_4, "Sack of Coins"); }
        set { SetKv(TXT_GOLDSHOP_4, value); }
    }

    public const string TXT_GOLDSHOP_5 = "txt_goldshop_5";
    public string txt_goldshop_5
    {
        get { return GetKv<string>(TXT_GOLDSHOP_5, "Box of Coins"); }
        set { SetKv(TXT_GOLDSHOP_5, value); }
    }

    public const string TXT_GOLDSHOP_6 = "txt_goldshop_6";
    public string txt_goldshop_6
    {
        get { return GetKv<string>(TXT_GOLDSHOP_6, "Chest of Coins"); }
        set { SetKv(TXT_GOLDSHOP_6, value); }
    }

    public const string TXT_TUTORIAL_1 = "txt_tutorial_1";
    public string txt_tutorial_1
    {
        // The fallback literal equals the constructor's text, so a first read returns the same
        // string whether or not the constructor ran.
        get { return GetKv<string>(TXT_TUTORIAL_1, "[87CEFA]Tap[-] the gas pedal to keep the green light flashing."); }
        set { SetKv(TXT_TUTORIAL_1, value); }
    }

    public const string TXT_TUTORIAL_2 = "txt_tutorial_2";
    public string txt_tutorial_2
    {
        get { return GetKv<string>(TXT_TUTORIAL_2, "[87CEFA]Tap [-]the shift pedal to shift up a gear."); }
        set { SetKv(TXT_TUTORIAL_2, value); }
    }

    public const string TXT_TUTORIAL_3 = "txt_tutorial_3";
    public string txt_tutorial_3
    {
        get { return GetKv<string>(TXT_TUTORIAL_3, "[87CEFA]Shift up[-] when the [7fff00]green light [-]is flashing."); }
        set { SetKv(TXT_TUTORIAL_3, value); }
    }

    public const string TXT_UNDERGROUND = "txt_underground";
    public string txt_underground
    {
        get { return GetKv<string>(TXT_UNDERGROUND, "Buy a ticket and compete against real racers around the world."); }
        set { SetKv(TXT_UNDERGROUND, value); }
    }

    public const string TXT_MECHANIC = "txt_mechanic";
    public string txt_mechanic
    {
        get { return GetKv<string>(TXT_MECHANIC, "Maintain your engine and reduce Damage."); }
        set { SetKv(TXT_MECHANIC, value); }
    }

    public const string TXT_AGENT = "txt_agent";
    public string txt_agent
    {
        get { return GetKv<string>(TXT_AGENT, "Offer you a bonus when you win."); }
        set { SetKv(TXT_AGENT, value); }
    }

    public const string TXT_AGENT_BOUGHT = "txt_agent_bought";
    public string txt_agent_bought
    {
        // Holds a {0} placeholder for the number of races, filled by a one-argument string.Format.
        get { return GetKv<string>(TXT_AGENT_BOUGHT, "Sponsor will offer you abonus for another {0} races.Don't lose!"); }
        set { SetKv(TXT_AGENT_BOUGHT, value); }
    }

    public const string TXT_LEVELUP = "txt_levelup";
    public string txt_levelup
    {
        // The {0} is filled with the new level by the reader of this text.
        get { return GetKv<string>(TXT_LEVELUP, "Level up to Lv.{0}!"); }
        set { SetKv(TXT_LEVELUP, value); }
    }

    public const string TXT_ACHIEVEMENT = "txt_achievement";
    public string txt_achievement
    {
        // The {0} is filled with the achievement text by the reader of this text.
        get { return GetKv<string>(TXT_ACHIEVEMENT, "Achieve complete!{0}!"); }
        set { SetKv(TXT_ACHIEVEMENT, value); }
    }

    public const string TXT_TIPS_1 = "txt_tips_1";
    public string txt_tips_1
    {
        get { return GetKv<string>(TXT_TIPS_1, "Rule NO.1:Buy a fast car!"); }
        set { SetKv(TXT_TIPS_1, value); }
    }

    public const string TXT_TIPS_2 = "txt_tips_2";
    public string txt_tips_2
    {
        get { return GetKv<string>(TXT_TIPS_2, "Maintain your engine often."); }
        set { SetKv(TXT_TIPS_2, value); }
    }

    public const string TXT_TIPS_3 = "txt_tips_3";
    public string txt_tips_3
    {
        get { return GetKv<string>(TXT_TIPS_3, "Earning cash in regular race is much easier."); }
        set { SetKv(TXT_TIPS_3, value); }
    }

    public const string TXT_TIPS_4 = "txt_tips_4";
    public string txt_tips_4
    {
        get { return GetKv<string>(TXT_TIPS_4, "Upgrade your car to reach higher speed."); }
        set { SetKv(TXT_TIPS_4, value); }
    }

    public const string TXT_TIPS_5 = "txt_tips_5";
    public string txt_tips_5
    {
        get { return GetKv<string>(TXT_TIPS_5, "Compete with Real Players in Underground Race."); }
        set { SetKv(TXT_TIPS_5, value); }
    }
	//通知文本
	public const string TXT_NOTIFICATION_UPGRADE_TITLE = "txt_notification_upgrade_title";
    /// <summary>
    /// The notification texts follow the same in-memory pattern as the other txt_* properties.
    /// </summary>
    public string txt_notification_upgrade_title
    {
        get { return GetKv<string>(TXT_NOTIFICATION_UPGRADE_TITLE, "Upgrade Complete"); }
        set { SetKv(TXT_NOTIFICATION_UPGRADE_TITLE, value); }
    }
	
	public const string TXT_NOTIFICATION_UPGRADE_CONTENT = "txt_notification_upgrade_content";
    public string txt_notification_upgrade_content
    {
        get { return GetKv<string>(TXT_NOTIFICATION_UPGRADE_CONTENT, "Let's try the new part and earn some cash."); }
        set { SetKv(TXT_NOTIFICATION_UPGRADE_CONTENT, value); }
    }
	
	public const string TXT_NOTIFICATION_MECHANIC_TITLE = "txt_notification_mechanic_title";
    public string txt_notification_mechanic_title
    {
        get { return GetKv<string>(TXT_NOTIFICATION_MECHANIC_TITLE, "Ready For Race"); }
        set { SetKv(TXT_NOTIFICATION_MECHANIC_TITLE, value); }
    }
	
	public const string TXT_NOTIFICATION_MECHANIC_CONTENT = "txt_notification_mechanic_content";
    public string txt_notification_mechanic_content
    {
        get { return GetKv<string>(TXT_NOTIFICATION_MECHANIC_CONTENT, "Mechanic has maintained your engine."); }
        set { SetKv(TXT_NOTIFICATION_MECHANIC_CONTENT, value); }
    }
	
	public const string TXT_NOTIFICATION_DAILYREWARD_TITLE = "txt_notification_dailyreward_title";
    public string txt_notification_dailyreward_title
    {
        get { return GetKv<string>(TXT_NOTIFICATION_DAILYREWARD_TITLE, "Cash For You"); }
        set { SetKv(TXT_NOTIFICATION_DAILYREWARD_TITLE, value); }
    }
	
	public const string TXT_NOTIFICATION_DAILYREWARD_CONTENT = "txt_notification_dailyreward_content";
    /// <summary>
    /// Changes to this text made through the setter last only until the next construction.
    /// </summary>
    public string txt_notification_dailyreward_content
    {
        get { return GetKv<string>(TXT_NOTIFICATION_DAILYREWARD_CONTENT, "Here is a daily reward for you."); }
        set { SetKv(TXT_NOTIFICATION_DAILYREWARD_CONTENT, value); }
    }
}
