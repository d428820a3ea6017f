/*
 * Like the key-name selector, but takes the child's KeyValue and converts it to the requested type
 * through MetaTextTypeConverter. When the child is missing, it reports the configured inspection
 * on the parent's key.
 */
using System;
using Megalith.Meta;

namespace Megalith.Model {
    public class KeyValueByIndexSelector : IMetaTextSelector {
        public int Index {get;set;}
        public Inspection IsMandatory {get;set;}
        
        /// <summary>
        /// t is the target type handed to the converter. A missing child gives null whatever t is,
        /// so a caller expecting a value type must handle null.
        /// </summary>
        public object Select(Type t, MetaTextLine root, IMetaTextLoggingStream reporter) {
            if (Index < root.Nodes.Count)
                return MetaTextTypeConverter.Convert(t,root.Nodes[Index].KeyValue);
            if (IsMandatory != null)
                reporter.RegisterMessage(MetaTextSelectionMode.Key,root,IsMandatory);
            return null;
        }
        
        public KeyValueByIndexSelector(int index, Inspection ismandatory) {
            Index = index;
            IsMandatory = ismandatory;
        }
        
        public KeyValueByIndexSelector(int index) {
            Index = index;
        }

    }
    
    /// <summary>
    /// Built without an inspection, so a missing child is not reported.
    /// </summary>
    public class KeyValueByIndexSelectorAttribute : MetaTextSelectAttribute {
        public KeyValueByIndexSelectorAttribute(int index) : base (new KeyValueByIndexSelector(index)) {}
    }    
    
}
