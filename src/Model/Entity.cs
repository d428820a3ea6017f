namespace Megalith.Model {
    // base value model class	

	public class Entity : IEntity {
		/// <summary>
		/// Name shared by all model values.
		/// </summary>
		public string Name {get;set;}
	}
}
