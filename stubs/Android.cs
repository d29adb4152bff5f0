/*
 * Stand-in for Unity's bridge to Java on the Android device, which is not here: each Java object
 * keeps the calls made on it and returns itself from them, as the intent's setters do; static
 * fields and calls answer with a named object; a void call, such as starting an activity, prints
 * "android METHOD ARGS" with what it was handed.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;
        public readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className + Join(args); }

        protected static string Join(object[] args) { return args.Length == 0 ? "" : "(" + string.Join(", ", args.Select(a => a?.ToString())) + ")"; }

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(methodName + Join(args));
            return this is T self ? self : default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName + Join(args));
            Engine.Print("android " + methodName + " " + string.Join(" ", args.Select(a => a?.ToString())));
        }

        public override string ToString() { return className + "{" + string.Join(", ", calls) + "}"; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) { return Answer<T>(className + "." + fieldName); }

        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(className + "." + methodName + Join(args)); }

        static T Answer<T>(string name) { return (T)(typeof(T) == typeof(string) ? name : (object)new AndroidJavaObject(name)); }
    }
}
