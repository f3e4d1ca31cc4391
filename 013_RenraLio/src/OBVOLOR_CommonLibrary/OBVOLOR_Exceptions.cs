using System;

namespace OBVOLOR_CommonLibrary.Exceptions
{
    /// <summary>
    /// guards that throw the given exception type
    /// </summary>
    public static class OBVOLOR_Exceptions
    {
        /// <summary>
        /// throws T when any of the objects is null
        /// </summary>
        public static void CheckNull<T>(object[] objects) where T : Exception, new()
        {
            foreach (var obj in objects)
            {
                if (obj == null)
                {
                    throw new T();
                }
            }
        }

        /// <summary>
        /// throws T when the condition holds
        /// </summary>
        public static void CheckBool<T>(bool condition) where T : Exception, new()
        {
            if (condition)
            {
                throw new T();
            }
        }
    }
}
