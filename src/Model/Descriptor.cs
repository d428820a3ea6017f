/*
 * Named entity that adds a free-text goal and an integer generation.
 */
using Megalith.Meta;

namespace Megalith.Model {
    public class Descriptor : Entity {

        public string Goal {get;set;}

        public int Generation {get;set;}
        
    }

}
