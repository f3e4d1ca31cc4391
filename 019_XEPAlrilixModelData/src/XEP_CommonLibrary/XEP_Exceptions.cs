using System;

namespace XEP_CommonLibrary.Exceptions
{
    /// <summary>
    /// Throws an exception of the given type; the checks throw when their condition holds.
    /// </summary>
    public static class XEP_Exceptions
    {
        public static void Throw<T>(string message) where T : Exception
        {
            throw (T)Activator.CreateInstance(typeof(T), message);
        }

        /// <summary>
        /// Throws when <paramref name="condition"/> is true.
        /// </summary>
        public static void CheckBool<T>(string message, bool condition) where T : Exception
        {
            if (condition)
                Throw<T>(message);
        }

        public static void CheckNull<T>(object value) where T : Exception
        {
            CheckNull<T>("Value is null", value);
        }

        public static void CheckNull<T>(string message, object value) where T : Exception
        {
            if (value == null)
                Throw<T>(message);
        }
    }
}
