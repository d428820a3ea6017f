using System.Collections.Generic;
using Megalith.Meta;

namespace Megalith.Tests {

    /// <summary>
    /// Keeps every message it is given, as "Severity mode line: text" plus its quick fixes.
    /// </summary>
    public class Recorder : IMetaTextLoggingStream {
        public List<string> Messages {get;} = new List<string>();
        public List<IQuickFixAction[]> QuickFixes {get;} = new List<IQuickFixAction[]>();
        public string FileName {get;set;}

        public void RegisterMessage(Severity s, MetaTextSelectionMode mode, MetaTextLine node, string message, params IQuickFixAction[] quickFix) {
            Messages.Add(s + " " + mode + " " + node.Index + ": " + message);
            QuickFixes.Add(quickFix);
        }

        public void RegisterMessage(Severity s, int line, int start, int stop, string error, params IQuickFixAction[] quickFix) {
            Messages.Add(s + " " + line + ": " + error);
        }

        public void RegisterMessage(Severity s, string error, params IQuickFixAction[] quickFix) {
            Messages.Add(s + ": " + error);
        }

        public void RegisterMarker(int line, string message) { }

        public void RegisterRegion(int line, string message) { }
    }

}

namespace Megalith.Tests {

    public static class Files {
        /// <summary>
        /// Writes text to a new temporary file and returns its path.
        /// </summary>
        public static string Write(string text) {
            var path = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(path, text);
            return path;
        }
    }

}
