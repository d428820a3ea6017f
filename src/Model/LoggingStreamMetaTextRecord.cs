/*
 * Plain holders for the arguments of each reporting call shape, each tagged with the file name it
 * came from. The node-based, line-based, location-less and marker calls each have their own class.
 */
using Megalith.Meta;
using System.Runtime.CompilerServices;

namespace Megalith.Model {
    /// <summary>
    /// Mirrors the node-based RegisterMessage: severity, selection mode, line, text and quick
    /// fixes.
    /// </summary>
    internal class LoggingStreamMetaTextRecord {
        public Severity Severity {get;set;}
        public MetaTextSelectionMode Mode {get;set;}
        public MetaTextLine Node {get;set;}
        public string Message {get;set;}
        public IQuickFixAction[] QuickFix {get;set;}
        public string FileName {get;set;}

        /// <summary>
        /// The file name comes first, ahead of the arguments in the order that RegisterMessage
        /// takes them.
        /// </summary>
        public LoggingStreamMetaTextRecord(string fname, Severity s, MetaTextSelectionMode mode, MetaTextLine node, string message, params IQuickFixAction[] quickFix) {
            FileName = fname;
            Severity = s;
            Mode = mode;
            Node = node;
            Message = message;
            QuickFix = quickFix;
        }
    }
    /// <summary>
    /// Mirrors RegisterMarker: a line number and message, plus the file name.
    /// </summary>
    internal class MarkerRecord {
        public int Line {get;set;}
        public string Message {get;set;}
        public string FileName {get;set;}

        /// <summary>
        /// The argument order here is file name, line, then message.
        /// </summary>
        public MarkerRecord(string fname, int l, string m) {
            Line = l;
            Message = m;
            FileName = fname;
        }
    }

    /// <summary>
    /// Mirrors the RegisterMessage overload that takes a line and a start and stop column.
    /// </summary>
    internal class LoggingStreamRecord {
        public Severity Severity {get;set;}
        public int Line {get;set;}
        public int Start {get;set;}
        public int Stop {get;set;}
        public string Message {get;set;}
        public IQuickFixAction[] QuickFix {get;set;}
        public string FileName {get;set;}

        /// <summary>
        /// The quickFix params array is stored as received, and is empty when the caller passes no
        /// actions.
        /// </summary>
        public LoggingStreamRecord(string fname, Severity s, int line, int start, int stop, string message, params IQuickFixAction[] quickFix) {
            FileName = fname;
            Severity = s;
            Start = start;
            Stop = stop;
            Line = line;
            Message = message;
            QuickFix = quickFix;
        }

    }

    /// <summary>
    /// Mirrors the location-less RegisterMessage, carrying no line or column.
    /// </summary>
    internal class LoggingStreamGlobalRecord {
        public Severity Severity {get;set;}
        public string Message {get;set;}
        public IQuickFixAction[] QuickFix {get;set;}
        public string FileName {get;set;}

        /// <summary>
        /// Holds only the file name, severity, text and quick fixes.
        /// </summary>
        public LoggingStreamGlobalRecord(string fname, Severity s, string message, params IQuickFixAction[] quickFix) {
            FileName = fname;
            Severity = s;
            Message = message;
            QuickFix = quickFix;
        }

    }
}
