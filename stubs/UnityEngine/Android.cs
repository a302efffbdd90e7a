// Stand-in for Unity's engine (UnityEngine.AndroidJavaObject, AndroidJavaClass, AndroidJavaException): the Java bridge of a device, which records the calls made on it; startActivity prints the intent that was built.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// No Java here. Every call is recorded in Calls as "class.method(args)". Setters called through
    /// Call ("setAction", "setData", "setPackage") are kept on the object and return it, as an
    /// Intent's do; Uri.parse returns an object standing for its text; a static string field of
    /// android.content.Intent named ACTION_X reads "android.intent.action.X".
    /// </summary>
    public class AndroidJavaObject
    {
        /// <summary>Stand-in only: every call made on any Java object or class, in order.</summary>
        public static readonly List<string> Calls = new List<string>();

        /// <summary>
        /// Set only by a test: while true, startActivity throws AndroidJavaException, as on a device
        /// with no app for the intent (ActivityNotFoundException). Default false.
        /// </summary>
        public static bool NoActivityFound;

        readonly string className;
        readonly Dictionary<string, string> set = new Dictionary<string, string>();
        string text;   // how this object reads as an argument

        public AndroidJavaObject(string className, params object[] args) : this(className, className)
        {
            Calls.Add("new " + className + "(" + Args(args) + ")");
        }

        private protected AndroidJavaObject(string className, string text)
        {
            this.className = className;
            this.text = text;
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
            if (methodName == "startActivity" && NoActivityFound)
                throw new AndroidJavaException("android.content.ActivityNotFoundException: No Activity found to handle Intent");
            if (methodName == "startActivity" && args.Length == 1 && args[0] is AndroidJavaObject intent)
                Console.WriteLine("startActivity: action=" + intent.Get("Action") + " data=" + intent.Get("Data") + " package=" + intent.Get("Package"));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            if (methodName.StartsWith("set") && args.Length == 1)
            {
                set[methodName.Substring(3)] = Arg(args[0]);
                if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)this;
            }
            return Result<T>(className + "." + methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return Result<T>(methodName == "parse" && args.Length == 1 ? Arg(args[0]) : className + "." + methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Calls.Add(className + "." + fieldName);
            if (typeof(T) == typeof(string) && className == "android.content.Intent" && fieldName.StartsWith("ACTION_"))
                return (T)(object)("android.intent.action." + fieldName.Substring(7));
            return Result<T>(className + "." + fieldName);
        }

        string Get(string property) => set.TryGetValue(property, out string v) ? v : "";

        void Record(string methodName, object[] args) => Calls.Add(className + "." + methodName + "(" + Args(args) + ")");

        static T Result<T>(string text)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(text, text);
            if (typeof(T) == typeof(string)) return (T)(object)text;
            return default;
        }

        static string Arg(object a) => a is AndroidJavaObject o ? o.text : Convert.ToString(a, CultureInfo.InvariantCulture);
        static string Args(object[] args) => string.Join(", ", (args ?? new object[0]).Select(Arg));
    }

    /// <summary>A Java exception thrown through the bridge.</summary>
    public sealed class AndroidJavaException : Exception
    {
        internal AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, className) { }
    }
}
