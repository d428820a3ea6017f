/*
 * Declares a model contract whose only member is a settable name.
 */
namespace Megalith.Model {

	public interface IEntity {
		string Name {get;set;}
	}

}
