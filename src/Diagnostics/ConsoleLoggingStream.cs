/*
 * Prints diagnostics to standard output through one shared instance, in three call shapes: no
 * location, an explicit line number, or a parsed text line whose Index supplies the number. Each
 * printed line is "FileName (line): kind message", or "FileName: kind message" when there is no
 * location. Warning prints as warning, Error and Fatal both print as error, and Suggestion prints
 * as style. Regular and Debug print nothing, and markers, regions and quick-fix actions are
 * accepted and dropped.
 */
using System;
using Megalith.Model;
using Megalith.Meta;

namespace Megalith.Diagnostics {
    public class ConsoleLoggingStream : IMetaTextLoggingStream {

        /// <summary>
        /// The shared instance behind Instance, so a FileName set by one caller applies to every
        /// caller that reports through it.
        /// </summary>
        private static readonly ConsoleLoggingStream FReporter = new ConsoleLoggingStream();

        /// <summary>
        /// Prefix of every printed line. A null value concatenates as an empty string, so the line
        /// then starts with the location or the kind.
        /// </summary>
        public string FileName { get; set; }

        public static ConsoleLoggingStream Instance {
            get { return FReporter; }
        }

        /// <summary>
        /// Markers and regions have no console form, so both are ignored.
        /// </summary>
        public void RegisterMarker(int line, string message) { }

        /// <summary>
        /// With FileName "a.txt", a Warning "bad key" prints "a.txt: warning bad key". Severity
        /// values outside the switch cases print nothing.
        /// </summary>
        public void RegisterMessage(Severity s, string error, params IQuickFixAction[] quickFix) {
            switch (s) {
                case Severity.Regular: break;
                case Severity.Warning: Console.WriteLine(FileName+": warning "+error); break;
                case Severity.Error: Console.WriteLine(FileName+": error "+error); break;
                case Severity.Fatal: Console.WriteLine(FileName+": error "+error); break;
                case Severity.Debug: break;
                case Severity.Suggestion: Console.WriteLine(FileName+": style "+error);  break;
            }
        }

        public void RegisterMessage(Severity s, int line, int start, int stop, string error, params IQuickFixAction[] quickFix) {
            switch (s) {
                case Severity.Regular: break;
                case Severity.Warning: Console.WriteLine(FileName+" ("+line+"): warning "+error); break;
                case Severity.Error: Console.WriteLine(FileName+" ("+line+"): error "+error); break;
                case Severity.Fatal: Console.WriteLine(FileName+" ("+line+"): error "+error); break;
                case Severity.Debug: break;
                case Severity.Suggestion: Console.WriteLine(FileName+" ("+line+"): style "+error);  break;
            }
        }

        /// <summary>
        /// The number comes from node.Index, so node must be non-null for every severity that
        /// prints. The mode is ignored.
        /// </summary>
        public void RegisterMessage(Severity s, MetaTextSelectionMode mode, MetaTextLine node, string message, params IQuickFixAction[] quickFix) {
            switch (s) {
                case Severity.Regular: break;
                case Severity.Warning: Console.WriteLine(FileName+" ("+node.Index.ToString()+"): warning "+message); break;
                case Severity.Error: Console.WriteLine(FileName+" ("+node.Index.ToString()+"): error "+message); break;
                case Severity.Fatal: Console.WriteLine(FileName+" ("+node.Index.ToString()+"): error "+message); break;
                case Severity.Debug: break;
                case Severity.Suggestion:  Console.WriteLine(FileName+" ("+node.Index.ToString()+"): style "+message); break;
            }
        }

        public void RegisterRegion(int line, string message) { }

        public string Source { get; set; }

    }

}
