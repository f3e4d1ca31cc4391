/*
 * Identity contract of name, SenId and Guid Id, implemented by SenBaseElement, which the
 * connection models extend.
 */
using System;
using CSInfrastructure;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
  public interface ISenObject : IHasName, IHasId
  {
    string Name { get; set; }

    int SenId { get; set; }

    Guid Id { get; set; }
  }
}
