/*
 * Reports an Inspection's severity and text through a logging stream, either on one line or on
 * each of a line's direct children.
 */
using System.Runtime.CompilerServices;

using Megalith.Meta;

namespace Megalith.Model {
	public static class DiagnosticsExtensions {
	
        public static void RegisterMessage(this IMetaTextLoggingStream reporter, MetaTextSelectionMode mode, MetaTextLine l, Inspection inspection) {
			reporter.RegisterMessage(inspection.Severity, mode, l, inspection.Error);
		}
		
		/// <summary>
		/// Uses Key selection for every child. A line without children reports nothing.
		/// </summary>
		public static void RegisterErrorOnAllChildNodes(this IMetaTextLoggingStream reporter, MetaTextLine l, Inspection inspection) {
			foreach (var i in l.Nodes)
				reporter.RegisterMessage(inspection.Severity, MetaTextSelectionMode.Key, i, inspection.Error);
		}
	
	}
	
}
