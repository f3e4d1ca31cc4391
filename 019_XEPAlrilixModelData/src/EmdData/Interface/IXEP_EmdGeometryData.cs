using System.Collections.Generic;
using System.Windows;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Geometry held as string name and value pairs. It is write-only here, with no method to read
    /// from an element.
    /// </summary>
    public interface IXEP_EmdGeometryData
    {
        /// <summary>
        /// Aktualizuje údaje v tomto objektu.
        /// Pokud se líšou parametry tak vytvoøí nové attributy a pokud se rovnají
        /// aktualizuje pouze stávající CHECK_FEM_PARAM_DIF
        /// </summary>
        /// <param name="items"></param>
        void CreateFrom(List<KeyValuePair<string, string>> items);
    
        IXEP_EmdElement CreateEmdElement();
    }
}
