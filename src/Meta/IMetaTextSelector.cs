using System;
using System.Globalization;

namespace Megalith.Meta {

    /// <summary>
    /// Picks a value of type t out of a node's children, reporting what is missing.
    /// </summary>
    public interface IMetaTextSelector {
        object Select(Type t, MetaTextLine root, IMetaTextLoggingStream reporter);
    }

    public class MetaTextSelectAttribute : Attribute {
        public IMetaTextSelector Selector {get;set;}

        public MetaTextSelectAttribute(IMetaTextSelector selector) {
            Selector = selector;
        }
    }

    public static class MetaTextTypeConverter {
        /// <summary>
        /// Null stays null; any other text is changed to t with the invariant culture.
        /// </summary>
        public static object Convert(Type t, string value) {
            if (value == null)
                return null;
            return System.Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }
    }

}
