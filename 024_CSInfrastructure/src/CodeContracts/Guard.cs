/*
 * Static argument checks that return their input, so they can be used inline in assignments and
 * constructor chains. The compound checks reuse the basic ones: the string, collection, type,
 * stream and path checks run IsNotNull first, so in those checks null yields ArgumentNullException
 * before any specific test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CSInfrastructure.CodeContracts
{
    /// <summary>
    /// Argument checks. Each check returns the checked value, or throws an
    /// <see cref="ArgumentException"/> (or <see cref="ArgumentNullException"/>) naming the argument.
    /// </summary>
    public static class Guard
    {
        public static T IsNotNull<T>(T value, string name)
        {
            // For a non-nullable value type T this comparison is false, so such values pass
            // unchanged; a Nullable<T> without a value does throw.
            if (value == null)
                throw new ArgumentNullException(name);
            return value;
        }

        public static string IsNotNullOrWhiteSpace(string value, string name)
        {
            IsNotNull(value, name);
            // Null is already ruled out here, so this catches only "" and whitespace-only strings
            // such as "  ".
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException("Value cannot be empty or white space.", name);
            return value;
        }

        public static Guid IsNotEmpty(Guid value, string name)
        {
            if (value == Guid.Empty)
                throw new ArgumentException("Value cannot be an empty Guid.", name);
            return value;
        }

        public static TEnum IsDefined<TEnum>(TEnum value, string name) where TEnum : struct, Enum
        {
            // Enum.IsDefined matches declared values exactly, so a flags combination such as A | B
            // fails unless that combination is itself declared.
            if (!Enum.IsDefined(typeof(TEnum), value))
                throw new ArgumentOutOfRangeException(name, value, $"Value is not defined in {typeof(TEnum).Name}.");
            return value;
        }

        /// <summary>
        /// Checks that <paramref name="min"/> &lt;= value &lt;= <paramref name="max"/>.
        /// </summary>
        public static int IsInRange(int value, int min, int max, string name)
        {
            // Both bounds are inclusive: with min 1 and max 5, the values 1 and 5 pass, while 0
            // and 6 throw.
            if (value < min || value > max)
                throw new ArgumentOutOfRangeException(name, value, $"Value must lie between {min} and {max}.");
            return value;
        }

        public static IEnumerable<T> HasAtLeastNElements<T>(IEnumerable<T> values, int count, string name, string message = null)
        {
            IsNotNull(values, name);
            // Take(count) stops after count items, so for count 3 a 10-item list yields 3 and
            // passes. The same sequence is returned, so the caller enumerates a lazy sequence
            // again.
            if (values.Take(count).Count() < count)
                throw new ArgumentException(message ?? $"At least {count} elements are required.", name);
            return values;
        }

        public static IEnumerable<T> HasExactlyNElements<T>(IEnumerable<T> values, int count, string name, string message = null)
        {
            IsNotNull(values, name);
            // Taking count + 1 detects extra items without a full walk: for count 2, a 5-item list
            // yields 3 and throws, while a 2-item list yields 2 and passes.
            if (values.Take(count + 1).Count() != count)
                throw new ArgumentException(message ?? $"Exactly {count} elements are required.", name);
            return values;
        }

        public static T IsOfType<T>(object value, string name)
        {
            IsNotNull(value, name);
            // The pattern both tests and casts, and null is already rejected, so only a real type
            // mismatch reaches the throw; a value-type T is unboxed.
            if (!(value is T typed))
                throw new ArgumentException($"Value of type {value.GetType().FullName} is not of type {typeof(T).FullName}.", name);
            return typed;
        }

        public static Stream IsReadable(Stream stream, string name)
        {
            IsNotNull(stream, name);
            // Only the CanRead flag is consulted; the stream's position and length are not
            // checked.
            if (!stream.CanRead)
                throw new ArgumentException("Stream cannot be read.", name);
            return stream;
        }

        public static Stream IsWritable(Stream stream, string name)
        {
            IsNotNull(stream, name);
            if (!stream.CanWrite)
                throw new ArgumentException("Stream cannot be written.", name);
            return stream;
        }

        public static string IsExistingFile(string path, string name)
        {
            IsNotNullOrWhiteSpace(path, name);
            // File.Exists returns false instead of throwing for invalid paths or denied access,
            // and also for a directory path, so all of those surface as this ArgumentException.
            if (!File.Exists(path))
                throw new ArgumentException($"File '{path}' does not exist.", name);
            return path;
        }

        public static string IsExistingDirectory(string path, string name)
        {
            IsNotNullOrWhiteSpace(path, name);
            // Directory.Exists likewise returns false for invalid or inaccessible paths and for a
            // file path.
            if (!Directory.Exists(path))
                throw new ArgumentException($"Directory '{path}' does not exist.", name);
            return path;
        }

        public static void IsTrue(bool condition, string message)
        {
            // No parameter name is passed, so the thrown exception's ParamName is null.
            if (!condition)
                throw new ArgumentException(message);
        }

        /// <summary>
        /// Throws <typeparamref name="TException"/>, made with <paramref name="message"/>, when the condition is false.
        /// </summary>
        public static void IsTrue<TException>(bool condition, string message) where TException : Exception
        {
            // TException needs a public constructor taking one string; otherwise
            // Activator.CreateInstance throws MissingMethodException instead of the intended
            // exception.
            if (!condition)
                throw (TException)Activator.CreateInstance(typeof(TException), message);
        }
    }
}
