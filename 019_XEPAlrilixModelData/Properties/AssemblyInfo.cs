using System.Runtime.CompilerServices;

// The file classes are internal; the tests and the example program reach them.
[assembly: InternalsVisibleTo("XEP.Tests")]
[assembly: InternalsVisibleTo("Emd.Example")]
