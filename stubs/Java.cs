// Stand-in for Unity's Java bridge (UnityEngine: AndroidJavaObject, AndroidJavaClass), in place
// of Android and the Java analytics library: a void call prints "java: RECEIVER.METHOD(ARGS)",
// and a call or static field that returns an object gives a new bridge object named by that call.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string receiver;

        /// <summary>A new Java object, named by its class's short name.</summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            receiver = className.Substring(className.LastIndexOf('.') + 1);
        }

        AndroidJavaObject(string receiver, bool named)
        {
            this.receiver = receiver;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("java: " + Describe(methodName, args));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(Describe(methodName, args), true);
        }

        string Describe(string member, object[] args)
        {
            return receiver + "." + member + (args == null ? "" : "(" + string.Join(", ", args.Select(Format)) + ")");
        }

        static string Format(object arg)
        {
            if (arg is string s)
                return "\"" + s + "\"";
            if (arg is AndroidJavaObject o)
                return o.receiver;
            if (arg is int[] list)
                return "[" + string.Join(", ", list) + "]";
            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return Call<T>(fieldName, null);
        }
    }
}
