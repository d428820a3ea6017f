namespace Megalith.Model {
    // simple named value	

	public class Item<T> : Entity {
		/// <summary>
		/// Value has the generic type and Description is free text.
		/// </summary>
		public string Description {get;set;}
		
		public T Value {get;set;}
	}

}
