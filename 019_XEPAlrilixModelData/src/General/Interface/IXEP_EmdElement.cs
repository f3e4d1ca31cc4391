/*
 * Declares a named EMD element tree node with child elements and attributes. It adds attributes
 * and looks them up by name, loads from another element, and saves to a text writer with
 * indentation taken from a getter.
 */
using System.Collections.Generic;
using System.IO;
using XEP_AlrilixModelData.Infrastructure;


namespace XEP_AlrilixModelData.General.Interface
{
	public interface IXEP_EmdElement
	{
		string Name { get; set; }

		List<IXEP_EmdElement> Elements { get; }
		List<IXEP_EmdAttribute> AttHelp { get; }

		void AddAttribute(IXEP_EmdAttribute att);
		IXEP_EmdAttribute GetAttribute(string attName);

		void LoadEmdElement(IXEP_EmdElement elem);
		void Save(TextWriter fileWriter, IXEP_EmdIntendationGetter intendationGetter);
	}
}
