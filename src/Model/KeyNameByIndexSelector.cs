/*
 * Picks the Key of a line's child at a fixed position. When that child is missing, it reports a
 * configured inspection on the parent line and yields null. The attribute form wraps a selector
 * that has no inspection.
 */
using System;
using Megalith.Meta;

namespace Megalith.Model {
    public class KeyNameByIndexSelector : IMetaTextSelector {
        public int Index {get;set;}
        public Inspection IsMandatory {get;set;}
        
        /// <summary>
        /// Index 2 with three children returns the third child's key. With two children, it reports
        /// IsMandatory if that is set, and returns null.
        /// </summary>
        public object Select(Type t, MetaTextLine root, IMetaTextLoggingStream reporter) {
            if (Index < root.Nodes.Count)
                return root.Nodes[Index].Key;
            if (IsMandatory != null)
                reporter.RegisterMessage(MetaTextSelectionMode.Key,root,IsMandatory);
            return null;
        }
        
        public KeyNameByIndexSelector(int index, Inspection ismandatory) {
            Index = index;
            IsMandatory = ismandatory;
        }
        
        public KeyNameByIndexSelector(int index) {
            Index = index;
        }
    }
    
    /// <summary>
    /// The one-argument constructor leaves IsMandatory null, so a missing child yields null with no
    /// report.
    /// </summary>
    public class KeyNameByIndexSelectorAttribute : MetaTextSelectAttribute {
        public KeyNameByIndexSelectorAttribute(int index) : base (new KeyNameByIndexSelector(index)) {}
    }
    
}
