using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using CSInfrastructure.Attributes;
using CSInfrastructure.CodeContracts;


namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{

  /// <summary>
  /// Rigid link from one node to an edge of a surface member or of an internal edge; a first and a
  /// second slot exist for each reference kind.
  /// </summary>
  [SenClass("C11BF9CE-05F3-4900-9DE9-4603D6275CCE")]
  [DependsOn(typeof(SenStructuralCurveEdge), typeof(SenStructuralSurfaceMember), typeof(SenStructuralSurfaceMemberOpening), typeof(SenStructuralSurfaceMemberRegion),
    typeof(SenStructuralPointConnection), typeof(SenStructuralPointConnectionAsInternalNode))]
  public class SenRelConnectsRigidMember : SenBaseElement
  {

    /// <summary>
    /// Gets or sets the node.
    /// 
    /// </summary>
    /// <value>
    /// The node.
    /// </value>
    // schema name: 6F1F64B2-9378-4241-BA17-3248682FACC3
    public SenStructuralPointConnection Node { get; set; }
    /// <summary>
    /// Gets or sets the members2 d.
    /// 
    /// </summary>
    /// <value>
    /// The members2 d.
    /// </value>
    // schema name: F06CA224-C97F-4289-BC1D-F954FB165A7E
    public SenStructuralSurfaceMember Member2DFirst { get; set; }
    /// <summary>
    /// A second surface member slot, read only when the first slot references are empty.
    /// </summary>
    public SenStructuralSurfaceMember Member2DSecond { get; set; }

    /// <summary>
    /// An internal edge reference; when set, IsValidForImport expects one more reference.
    /// </summary>
    public SenStructuralCurveEdge InternalEdgeFirst { get; set; }
    public SenStructuralCurveEdge InternalEdgeSecond { get; set; }
    /// <summary>
    /// Gets or sets the edges.
    /// </summary>
    public int? EdgeFirst { get; set; }
    /// <summary>
    /// Edge index for the second slot, used only when both first-slot references are null.
    /// </summary>
    public int? EdgeSecond { get; set; }



    /// <summary>
    /// Determines whether nr of references is one and edge is valid .
    /// </summary>
    /// <returns></returns>
    public bool IsValidForImport()
    {
      // One reference is expected normally, or two when an internal edge is present in the first
      // slot.
      long refVal = 1;
      if (InternalEdgeFirst != null)
      {
        refVal += 1;
      }

      // Example: Member2DFirst and InternalEdgeFirst both set give count 2 against expected 2, and
      // the check passes if EdgeFirst is zero or more.
      if (Node == null || ReferenceCount() != refVal || !EdgeValid())
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Gets the Element which has edge defined.
    /// </summary>
    /// <returns></returns>
    public int GetEdgeForImport()
    {
      // The first slot takes precedence; the second edge index is used only when neither first
      // reference is set.
      if (Member2DFirst != null || InternalEdgeFirst != null)
      {
        var edge = EdgeFirst;
        // A missing edge index falls back to 1.
        return edge.HasValue ? edge.GetValueOrDefault() : 1;
      }
      else
      {
        var edge = EdgeSecond;
        return edge.HasValue ? edge.GetValueOrDefault() : 1;
      }
    }

    /// <summary>
    /// Sets the index of the edge.
    /// </summary>
    /// <param name="edgeIndex">Index of the edge.</param>
    public void SetEdgeIndex(int edgeIndex)
    {
      EdgeFirst = edgeIndex;
    }

    /// <summary>
    /// Sets the element.
    /// </summary>
    /// <param name="senBaseElement">The sen base element.</param>
    public void SetElement(SenBaseElement senBaseElement)
    {
      senBaseElement.IsNotNull(nameof(senBaseElement));
      // Not an else-if: a single element matches at most one of these types, and only the first
      // slots are ever filled.
      if (senBaseElement is SenStructuralSurfaceMember sm)
      {
        Member2DFirst = sm;
      }
      if (senBaseElement is SenStructuralCurveEdge se)
      {
        InternalEdgeFirst = se;
      }
    }

    /// <summary>
    /// Gets the Element which has edge defined.
    /// </summary>
    /// <returns></returns>
    public SenBaseElement GetElementForImport()
    {
      // Precedence here differs from GetEdgeForImport: internal edge first, then both surface
      // members, then the second internal edge; null when nothing is set.
      if (InternalEdgeFirst != null)
      {
        return InternalEdgeFirst;
      }
      else if (Member2DFirst != null)
      {
        return Member2DFirst;
      }
      else if (Member2DSecond != null)
      {
        return Member2DSecond;
      }
      else if (InternalEdgeSecond != null)
      {
        return InternalEdgeSecond;
      }
      return null;
    }

    /// <summary>
    /// Count how many two elements are references.
    /// </summary>
    /// <returns></returns>
    public long ReferenceCount()
    {
      long res = 0;
      if (Member2DFirst != null)
      {
        res++;
      }

      if (Member2DSecond != null)
      {
        res++;
      }

      if (InternalEdgeFirst != null)
      {
        res++;
      }

      if (InternalEdgeSecond != null)
      {
        res++;
      }

      return res;
    }

    /// <summary>
    /// Edges the valid.
    /// Checks if edge is defined for element that is not null.
    /// </summary>
    /// <returns></returns>
    public bool EdgeValid()
    {
      // A missing or negative edge index on the chosen slot makes the link invalid.
      if (Member2DFirst != null || InternalEdgeFirst!=null)
      {
        return EdgeFirst.HasValue ? EdgeFirst.Value >= 0 : false;
      }
      else
      {
        return EdgeSecond.HasValue ? EdgeSecond.Value >= 0 : false;
      }
    }
  }
}
