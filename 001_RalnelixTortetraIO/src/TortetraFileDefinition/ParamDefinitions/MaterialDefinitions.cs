/*
 * Supplies the parameter tables for materials: steel, concrete and timber each get their own
 * table, and a general table covers any other material. The steel and concrete builders pick a BS
 * table name and GUID when the national code is NB, and the EC pair for any other code. All four
 * tables share the same container and skip the name in the object header. Every table has the same
 * two entries, name with id 0 and material type with id 2. The type getter normalises the stored
 * type through GetMaterialType, and each type setter ignores the incoming value and stamps a fixed
 * type string.
 */
using System;
using System.Collections.Generic;
using Ralnelix.Tortetra.IO.TortetraFileDefinition.Type;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Interfaces.DataStructures;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions;

public static class MaterialDefinitions
{
    public static Table<Material> GetSteelMaterialParamMap(NationalCode nationalCode)
    {
        // Both selections test the same condition, so the name and the GUID always come from the
        // same standard. NB gives the BS pair, and every other code gives the EC pair.
        var containerName = nationalCode == NationalCode.NB 
            ? "EP_MaterialBS.EP_MaterialSteelBS.1" 
            : "EP_MaterialEC.EP_MaterialSteelEC.1";
        var containerGuid = nationalCode == NationalCode.NB
            ? "6B3FDBA9-5B63-435A-B4BF-931034DA27F4"
            : "18B6AE64-755E-4903-8ADD-B0E518C016FD";
        
        // The table name and GUID come from the selection above. The container entries are the
        // same literals used by every material map.
        return new Table<Material>()
        {
            TableName             = containerName,
            TableGuid             = containerGuid,
            Name                  = "Materials",
            ContainerGuid         = "{77705284-EEB9-11D4-B450-00104BC3B531}",
            ContainerName         = "EP_Material.EP_Material.1",
            SkipNameInObjectHeader = true,
            Params                = new List<ParamDefinition<Material>>()
            {
                new ParamDefinition<Material>(
                    ParamId:              0,
                    ParamName:            "Name",
                    ParamType:            ParamType.String,
                    GetValueFunc:         (pObj) =>{return pObj?.Name;},
                    SetValueAction:       SetMaterialName),

                new ParamDefinition<Material>(
                    ParamId:              2,
                    ParamName:            "Material type",
                    ParamType:            ParamType.Num,
                    GetValueFunc:         GetMaterialType,
                    SetValueAction:       (proj, pObj, val) => SetMaterialType(pObj, "Steel"))
            }
        };
    }

    /// <summary>
    /// Same structure as the steel map; only the concrete table name and GUID and the fixed type
    /// "Concrete" differ.
    /// </summary>
    public static Table<Material> GetConcreteMaterialParamMap(NationalCode nationalCode)
    {
        var containerName = nationalCode == NationalCode.NB 
            ? "EP_MaterialBS.EP_MaterialCrtBS.1" 
            : "EP_MaterialEC.EP_MaterialCrtEC_EN.1";
        var containerGuid = nationalCode == NationalCode.NB
            ? "FED5A379-6A76-4DB5-8ACA-631951C4A4D2"
            : "BAFFCB08-62D2-4419-AF6A-29B8071F6F2D";
        
        return new Table<Material>()
        {
            TableName             = containerName,
            TableGuid             = containerGuid,
            Name                  = "Materials",
            ContainerGuid         = "{77705284-EEB9-11D4-B450-00104BC3B531}",
            ContainerName         = "EP_Material.EP_Material.1",
            SkipNameInObjectHeader = true,
            Params                = new List<ParamDefinition<Material>>()
            {
                new ParamDefinition<Material>(
                    ParamId:              0,
                    ParamName:            "Name",
                    ParamType:            ParamType.String,
                    GetValueFunc:         (pObj) =>{return pObj?.Name;},
                    SetValueAction:       SetMaterialName),

                new ParamDefinition<Material>(
                    ParamId:              2,
                    ParamName:            "Material type",
                    ParamType:            ParamType.Num,
                    GetValueFunc:         GetMaterialType,
                    SetValueAction:       (proj, pObj, val) => SetMaterialType(pObj,  "Concrete"))
            }
        };
    }
    
    /// <summary>
    /// Unlike the steel and concrete maps, this one never reads the national code, so the EC timber
    /// table is used for every code.
    /// </summary>
    public static Table<Material> GetTimberMaterialParamMap(NationalCode nationalCode)
    {
        return new Table<Material>()
        {
            TableName             = "EP_MaterialEC.EP_MaterialTimberEC.1",
            TableGuid             = "2ED938E6-2F80-46F5-A0F1-7CAFD9E67224",
            Name                  = "Materials",
            ContainerGuid         = "{77705284-EEB9-11D4-B450-00104BC3B531}",
            ContainerName         = "EP_Material.EP_Material.1",
            SkipNameInObjectHeader = true,
            Params                = new List<ParamDefinition<Material>>()
            {
                new ParamDefinition<Material>(
                    ParamId:              0,
                    ParamName:            "Name",
                    ParamType:            ParamType.String,
                    GetValueFunc:         (pObj) =>{return pObj?.Name;},
                    SetValueAction:       SetMaterialName),

                new ParamDefinition<Material>(
                    ParamId:              2,
                    ParamName:            "Material type",
                    ParamType:            ParamType.Num,
                    GetValueFunc:         GetMaterialType,
                    SetValueAction:       (proj, pObj, val) => SetMaterialType(pObj,  "Timber"))
            }
        };
    }
    
    
    // General map for materials that have no dedicated one
    public static Table<Material> GetGeneralMaterialParamMap()
    {
        // The type setter writes "Unknown", which GetMaterialType does not recognise, so such a
        // material reads back as "Steel".
        return new Table<Material>()
        {
            TableName             = "EP_Material.EP_Material.1",
            TableGuid             = "BAFFCB08-62D2-4419-AF6A-29B8071F6F2D",
            Name                  = "Materials",
            ContainerGuid         = "{77705284-EEB9-11D4-B450-00104BC3B531}",
            ContainerName         = "EP_Material.EP_Material.1",
            SkipNameInObjectHeader = true,
            Params                = new List<ParamDefinition<Material>>()
            {
                new ParamDefinition<Material>(
                    ParamId:              0,
                    ParamName:            "Name",
                    ParamType:            ParamType.String,
                    GetValueFunc:         (pObj) =>{return pObj?.Name;},
                    SetValueAction:       SetMaterialName),

                new ParamDefinition<Material>(
                    ParamId:              2,
                    ParamName:            "Material type",
                    ParamType:            ParamType.Num,
                    GetValueFunc:         GetMaterialType,
                    SetValueAction:       (proj, pObj, val) => SetMaterialType(pObj,  "Unknown"))
            }
        };
    }

    /// <summary>
    /// Compares the stored type, ignoring case, with three known names and returns it in fixed
    /// capitalisation; for example, "CONCRETE" becomes "Concrete". Any other value, such as
    /// "Unknown" or "Aluminium", falls through to "Steel".
    /// </summary>
    private static string GetMaterialType(Material pObj)
    {
        if (pObj.Type.ToLowerInvariant().Equals("concrete"))
        {
            return "Concrete";
        }
        else if (pObj.Type.ToLowerInvariant().Equals("steel"))
        {
            return "Steel";
        }
        else if (pObj.Type.ToLowerInvariant().Equals("timber"))
        {
            return "Timber";
        }
        else
        {
            return "Steel";
        }
    }

    /// <summary>
    /// A null material is skipped; otherwise the fixed type string replaces whatever type was
    /// stored.
    /// </summary>
    private static void SetMaterialType(Material pObj, string type)
    {
        if (pObj != null)
        {
            pObj.Type = type;
        }
    }
    
    /// <summary>
    /// Stores the string form of the value as the name. A null material is ignored, but the value
    /// itself must not be null, since ToString is called on it.
    /// </summary>
    private static void SetMaterialName(Project proj, Material pObj, object val)
    {
        if (pObj != null)
        {
            pObj.Name = val.ToString();
        }
    }
}
