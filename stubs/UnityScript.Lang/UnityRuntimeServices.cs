// Stand-in for the UnityScript language runtime (UnityScript.Lang): only the members that the
// scripts call, written from those calls.
using System;
using System.Collections;
using System.Globalization;

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        // Walks an array so that Update can write the loop value back into it.
        class ArrayWalk : IEnumerator
        {
            public Array array;
            public int index = -1;
            public object Current { get { return array.GetValue(index); } }
            public bool MoveNext() { return ++index < array.Length; }
            public void Reset() { index = -1; }
        }

        public static IEnumerator GetEnumerator(object obj)
        {
            if (obj is Array) return new ArrayWalk { array = (Array)obj };
            return ((IEnumerable)obj).GetEnumerator();
        }

        public static void Update(IEnumerator e, object newValue)
        {
            var walk = e as ArrayWalk;
            if (walk != null) walk.array.SetValue(newValue, walk.index);
        }
    }

    public static class UnityBuiltins
    {
        public static int parseInt(float value) { return (int)value; }

        // Text that is not a number gives NaN.
        public static float parseFloat(string value)
        {
            float f;
            return float.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out f) ? f : float.NaN;
        }
    }
}
