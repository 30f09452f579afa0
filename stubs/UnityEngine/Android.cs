// Stand-in for Unity's bridge to the phone's Java side. A Java class is found as the C# class of
// the same full name (the phone's stand-ins in stubs/Services); a call runs its method of that name.
// Where no such class is loaded, the calls throw as they do in the editor.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal Type m_Class;
        internal object m_Instance;

        internal AndroidJavaObject() { }

        public AndroidJavaObject(string className, params object[] args)
        {
            m_Class = AndroidJavaClass.Resolve(className);
            m_Instance = Activator.CreateInstance(m_Class, args);
        }

        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.IgnoreCase;

        object Invoke(string method, object[] args)
        {
            MethodInfo m = null;
            foreach (MethodInfo c in m_Class.GetMethods(Any))
                if (string.Equals(c.Name, method, StringComparison.OrdinalIgnoreCase) && c.GetParameters().Length == (args == null ? 0 : args.Length)) { m = c; break; }
            if (m == null) throw new AndroidJavaException("java.lang.NoSuchMethodError: " + method);
            try
            {
                return m.Invoke(m.IsStatic ? null : m_Instance, args);
            }
            catch (TargetInvocationException e)
            {
                throw new AndroidJavaException(e.InnerException.Message);
            }
        }

        static T Convert<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && value != null && !(value is AndroidJavaObject))
                return (T)(object)new AndroidJavaObject { m_Class = value.GetType(), m_Instance = value };
            return value == null ? default(T) : (T)value;
        }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Convert<T>(Invoke(methodName, args)); }
        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Convert<T>(Invoke(methodName, args)); }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo f = m_Class.GetField(fieldName, Any);
            if (f != null) return Convert<T>(f.GetValue(null));
            PropertyInfo p = m_Class.GetProperty(fieldName, Any);
            if (p == null) throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName);
            return Convert<T>(p.GetValue(null, null));
        }

        public T Get<T>(string fieldName)
        {
            FieldInfo f = m_Class.GetField(fieldName, Any);
            if (f == null) throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName);
            return Convert<T>(f.GetValue(m_Instance));
        }

        /// <summary>
        /// Does nothing; Unity's Dispose releases the Java-side reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { m_Class = Resolve(className); }

        internal static Type Resolve(string className)
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(className, false);
                if (t != null) return t;
            }
            throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }
    }
}
