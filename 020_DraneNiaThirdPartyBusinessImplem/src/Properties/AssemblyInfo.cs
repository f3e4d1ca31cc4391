using System.Runtime.CompilerServices;

// The tests build the part's internal classes.
[assembly: InternalsVisibleTo("DraneNia.ThirdParty.Tests")]
