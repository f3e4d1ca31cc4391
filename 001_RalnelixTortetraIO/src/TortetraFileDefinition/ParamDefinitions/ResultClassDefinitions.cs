/*
 * Recognises the selected-load-case container by name and walks part of its XML. LoadData looks up
 * the table's "t" attribute, the first obj element and, in the definition table, the first
 * def_property and its first def_subtable; any exception is caught and ignored.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.Analysis.ModelData;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions
{
    internal class ResultClassDefinitions
    {
        public string ContainerName { get; } = "DataSetTortetraTom.EP_SelectedLC.1";
        public string ContainerGuid { get; } = "{8E5A5442-7217-460C-853D-9D35EC18FAB9}";
        public bool CanParse(string container)
        {
            // Ordinal, case-insensitive match, so only letter case may differ from ContainerName.
            return container.Equals(ContainerName, StringComparison.OrdinalIgnoreCase);
        }

        public void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement, XNamespace defFileNameSpace, Project project)
        {
            try
            {
                var talbeGuid = tableElement.Attributes("t").FirstOrDefault()?.Value ?? "";
                // A missing or empty "t" attribute ends loading before any element lookup.
                if (string.IsNullOrEmpty(talbeGuid))
                    return;

                var objElement = tableElement.Descendants(nameSpace + "obj").FirstOrDefault();

                if (defTableElement != null)
                {
                    var defObject = defTableElement.Descendants(defFileNameSpace + "def_property").FirstOrDefault();
                    if (defObject == null)
                        return;

                    var defElement = defObject.Descendants(defFileNameSpace + "def_subtable").FirstOrDefault();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
