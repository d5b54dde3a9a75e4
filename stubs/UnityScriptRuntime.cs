// Stand-in for the UnityScript/Boo runtime helpers that compiled UnityScript code calls:
// Boo.Lang.Runtime.RuntimeServices and UnityScript.Lang.Extensions.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>The + of UnityScript where one side is a string: concatenation.</summary>
        public static string op_Addition(string lhs, object rhs) { return lhs + Text(rhs); }
        public static string op_Addition(object lhs, string rhs) { return Text(lhs) + rhs; }
        public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }

        static string Text(object o) { return Convert.ToString(o, CultureInfo.InvariantCulture); }

        public static float UnboxSingle(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }
    }
}

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(Array a) { return a.Length; }
    }
}
