using System.Collections.Generic;

namespace Megalith.Meta {

    /// <summary>
    /// One line of a meta-text file: "key: value", with the lines indented below it as Nodes.
    /// Index is the 1-based line number; the root that holds the top lines has Index 0.
    /// </summary>
    public class MetaTextLine {
        public string Key {get;set;}
        public string KeyValue {get;set;}
        public int Index {get;set;}
        public List<MetaTextLine> Nodes {get;set;} = new List<MetaTextLine>();

        /// <summary>
        /// The first direct child with this key, or null.
        /// </summary>
        public MetaTextLine QueryNode(string key) {
            foreach (var i in Nodes)
                if (i.Key == key)
                    return i;
            return null;
        }
    }

}
