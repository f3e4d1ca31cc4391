using System;
using System.Collections.Generic;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;

namespace Tortetra.Conversion.Contracts.Attributes
{
    /// <summary>
    /// Builds the type to class identifier lookups of a set of Sen types.
    /// </summary>
    public interface ISenClassGuidPreparator
    {
        SenGuids PrepareGuids(IEnumerable<Type> data);
    }
}
