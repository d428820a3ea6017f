/*
 * Reporting helpers layered on the logging stream: per-child errors, an error when a line's value
 * is blank, and location-less warning and error shortcuts.
 */
using Megalith.Meta;

namespace Megalith.Model {
	
	public static class LoggingStreamExtensions {
		
		/// <summary>
		/// Reports one Error per direct child in the given mode. With a factory, each child gets
		/// its own quick fix from action.Create(i).
		/// </summary>
		public static void RegisterErrorOnAllChildren(this IMetaTextLoggingStream reporter, MetaTextLine l, MetaTextSelectionMode mode, string error, IQuickFixActionFactory action = null) {
			if (action == null)
				foreach (var i in l.Nodes)
					reporter.RegisterMessage(Severity.Error, mode, i, error);
			else
				foreach (var i in l.Nodes)
					reporter.RegisterMessage(Severity.Error, mode, i, error, action.Create(i));
		}

        /// <summary>
        /// Whitespace-only values count as empty. The quick-fix array always has one element, which
        /// is null when no action is given.
        /// </summary>
        public static void RegisterErrorIfKeyValueEmpty(this IMetaTextLoggingStream reporter, MetaTextLine l, string error, IQuickFixAction action = null) {
            if (string.IsNullOrWhiteSpace(l.KeyValue))
                reporter.RegisterMessage(Severity.Error, MetaTextSelectionMode.Key, l, error, new IQuickFixAction[]{action});
        }

        /// <summary>
        /// Both shortcuts use the location-less overload, so no line is attached to the message.
        /// </summary>
        public static void RegisterWarning(this IMetaTextLoggingStream obj, string message) {
            obj.RegisterMessage(Severity.Warning,message);
        }

        public static void RegisterError(this IMetaTextLoggingStream obj, string message) {
            obj.RegisterMessage(Severity.Error,message);
        }

    }
}
