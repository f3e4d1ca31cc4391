/*
 * Binds the generic DependencyModel to ISenObject as a named subclass with no members of its own.
 */
using CSInfrastructure.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Infrastructure
{
	 public class DependencySenModel : DependencyModel<ISenObject>
	 {
	 }
}
