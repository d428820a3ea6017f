/*
 * Discards every diagnostic, for callers that must pass a logging stream but want no output. One
 * shared instance is exposed through Instance.
 */
using Megalith.Meta;
using Megalith.Model;

namespace Megalith.Diagnostics {
    // trivial implementation of stub logging stream

    public class Terminator : IMetaTextLoggingStream {

        /// <summary>
        /// Typed as the interface, so users of Instance see only the logging contract.
        /// </summary>
        private static readonly IMetaTextLoggingStream FInstance = new Terminator();

        public void RegisterMessage(Severity s, MetaTextSelectionMode mode, MetaTextLine node, string message, params IQuickFixAction[] quickFix) { }

        public void RegisterMessage(Severity s, int line, int start, int stop, string error, params IQuickFixAction[] quickFix) { }

        public void RegisterMessage(Severity s, string error, params IQuickFixAction[] quickFix) { }

        public void RegisterMarker(int line, string message) { }

        public void RegisterRegion(int line, string message) { }

        /// <summary>
        /// Stored, but never read by this class.
        /// </summary>
        public string FileName {get;set;}

        public static IMetaTextLoggingStream Instance {
            get { return FInstance; }
        }
  
	}

}
