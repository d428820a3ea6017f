/*
 * Error-reporting shortcuts on the logging stream. They cover a direct error on one node, an error
 * when a line has no children, an error on every child, and an error on every child from a given
 * position onward.
 */
using Megalith.Meta;
using System.Runtime.CompilerServices;

namespace Megalith.Model {
	
	public static class MetaTextLoggingStreamExtansions {
		
		/// <summary>
		/// Forwards straight to the node-based RegisterMessage with Severity.Error and the same
		/// quick fixes.
		/// </summary>
		[MethodImpl ( MethodImplOptions.AggressiveInlining )]
        public static void Error(this IMetaTextLoggingStream stream, MetaTextSelectionMode mode, MetaTextLine node, string message, params IQuickFixAction[] quickFix) {
			stream.RegisterMessage(Severity.Error, mode, node, message, quickFix);
		}
		
		/// <summary>
		/// Reports on the line itself, in Key mode, only when it has no children. The text goes
		/// through decoder.FormatMessage with "Error" as the first argument. The quick-fix array
		/// holds one element, null when no action is given.
		/// </summary>
		[MethodImpl ( MethodImplOptions.AggressiveInlining )]
        public static void AssertHaveNodes(this IMetaTextLoggingStream reporter, MetaTextLine l, IMessageDecoder decoder, string error, IQuickFixAction action = null) {
			if (l.Nodes.Count == 0)
                reporter.RegisterMessage(Severity.Error, MetaTextSelectionMode.Key, l, decoder.FormatMessage("Error",error), new IQuickFixAction[]{action});
		}
		
		/// <summary>
		/// Same behaviour as RegisterErrorOnAllChildren, reporting one Error per direct child with
		/// an optional per-child quick fix from the factory.
		/// </summary>
		public static void ReportErrorOnAllNodes(this IMetaTextLoggingStream reporter, MetaTextLine l, MetaTextSelectionMode mode, string error, IQuickFixActionFactory action = null) {
			if (action == null)
				foreach (var i in l.Nodes)
                    reporter.RegisterMessage(Severity.Error, mode, i, error);
			else
				foreach (var i in l.Nodes)
                    reporter.RegisterMessage(Severity.Error, mode ,i, error, action.Create(i));
		}
		
		/// <summary>
		/// Reports on children from index start to the end in AllText mode: 5 children with start 2
		/// report on children 2, 3 and 4. When start is at or past the count, nothing is reported.
		/// </summary>
		public static void ReportErrorOnNodesFrom(this IMetaTextLoggingStream reporter, MetaTextLine l, int start, string error) {
			if (l.Nodes.Count > start)
				for (int i = start; i < l.Nodes.Count; i++)
                    reporter.RegisterMessage(Severity.Error, MetaTextSelectionMode.AllText, l.Nodes[i], error);
		}
	
	}
	
}
