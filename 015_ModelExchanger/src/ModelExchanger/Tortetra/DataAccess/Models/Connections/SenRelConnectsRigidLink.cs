using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System.Collections.Generic;
using System.Linq;
using CSInfrastructure.Attributes;
using CSInfrastructure.CodeContracts;

namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{

  /// <summary>
  /// Rigid link between two point connections; the node list always holds exactly the master at
  /// index 0 and the slave at index 1.
  /// </summary>
  [SenClass("5A3B44E9-D820-4539-B52E-A2230C78495B")]
  [DependsOn(typeof(SenStructuralCurveMember), typeof(SenStructuralCurveMemberRib),
    typeof(SenStructuralSurfaceMember), typeof(SenStructuralSurfaceMemberOpening), typeof(SenStructuralSurfaceMemberRegion),
    typeof(SenStructuralPointConnection), typeof(SenStructuralPointSupportNode), typeof(SenStructuralPointConnectionAsInternalNode))]
  public class SenRelConnectsRigidLink : SenBaseElement
  {

    /// <summary>
    /// Gets the nodes.
    /// Contains exactly two nodes.
    /// First node is the master node; the second node is the slave node.
    /// </summary>
    /// <value>
    /// The nodes.
    /// </value>
    // schema name: 1D6465A7-F411-49D1-A99B-DD036FC25006
    private List<SenStructuralPointConnection> nodes;
    /// <summary>
    /// Initializes a new instance of the <see cref="SenRelConnectsRigidLink" /> class.
    /// It initializes the array of nodes to size 2.
    /// </summary>
    public SenRelConnectsRigidLink()
    {
      // Two placeholder nodes are created so that Master and Slave can be read or assigned before
      // Nodes is ever set.
      nodes = new List<SenStructuralPointConnection>();
      nodes.Add(new SenStructuralPointConnection());
      nodes.Add(new SenStructuralPointConnection());
    }

    /// <summary>
    /// Gets the nodes.
    /// Contains exactly two nodes.
    /// First node is the master node; the second node is the slave node.
    /// </summary>
    public IReadOnlyList<SenStructuralPointConnection> Nodes
    {
      // Returns a read-only view over the live list, so callers cannot add or remove nodes through
      // it.
      get { return nodes.AsReadOnly(); }
      set
      {
        // Only "at least two" is checked, so extra nodes are kept, but Master and Slave only ever
        // use the first two.
        nodes = value.HasAtLeastNElements(2, "Nodes have to have 2 items").ToList();
      }
    }

    /// <summary>
    /// Gets or sets the hinges position.
    /// </summary>
    /// <value>
    /// The hinges position.
    /// </value>
    // schema name: F41AC4CA-1A90-47B9-A388-1A3FF503F1F5
    public HingesPosition HingesPosition { get; set; }


    /// <summary>
    /// Gets the master.
    /// </summary>
    /// <value>
    /// The master.
    /// </value>
    // schema name: 55E79021-E3C8-4184-8AA3-27B84F59D9A1
    public SenStructuralPointConnection Master
    {
      // Index 0 is always the master node.
      get { return nodes.ElementAt(0); }
      set { nodes[0] = value; }
    }

    /// <summary>
    /// Gets the slave.
    /// </summary>
    /// <value>
    /// The slave.
    /// </value>
    // schema name: 538FAC1D-8DC3-41CF-92B0-7C54F4A96E40
    public SenStructuralPointConnection Slave
    {
      // Index 1 is always the slave node.
      get { return nodes.ElementAt(1); }
      set { nodes[1] = value; }
    }
  }
}
