using System.Runtime.CompilerServices;

// The connector program and the tests build the part's internal classes.
[assembly: InternalsVisibleTo("DraneNia.ThirdParty.Business.ThirdPartyConnector")]
[assembly: InternalsVisibleTo("DraneNia.ThirdParty.Tests")]
