/*
 * Builds a tree from a file's lines by indentation, using a stack of open nodes paired with their
 * indent widths. The reporter gets the file name before anything is read, and gets a single Fatal
 * message if reading fails with an I/O or access error; null is then returned instead of a tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Megalith.Meta;

namespace Megalith.Parsing {

    /// <summary>
    /// Reads a UTF-8 meta-text file into a tree of MetaTextLine. A line's parent is the nearest
    /// earlier line with less leading whitespace; blank lines are skipped.
    /// </summary>
    public static class MetaTextParser {

        public static MetaTextLine ParseFile(string fileName, IMetaTextLoggingStream reporter) {
            reporter.FileName = fileName;
            string[] lines;
            try {
                lines = File.ReadAllLines(fileName, Encoding.UTF8);
            } catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) {
                reporter.RegisterMessage(Severity.Fatal, e.Message);
                return null;
            }
            var root = new MetaTextLine();
            var open = new Stack<KeyValuePair<int,MetaTextLine>>();
            // The root sits at indent -1, so no real line, whose indent is at least 0, can pop it;
            // every line therefore finds a parent.
            open.Push(new KeyValuePair<int,MetaTextLine>(-1, root));
            for (int i = 0; i < lines.Length; i++) {
                var text = lines[i];
                if (string.IsNullOrWhiteSpace(text))
                    continue;
                // Counts leading whitespace characters, so a tab and a space each count as one.
                var indent = text.Length - text.TrimStart().Length;
                // Pops siblings and deeper lines: with stack indents -1, 0, 4, a line at indent 4
                // pops the 4 and attaches to the indent-0 node.
                while (open.Peek().Key >= indent)
                    open.Pop();
                var node = new MetaTextLine { Index = i + 1 };
                var colon = text.IndexOf(':');
                if (colon < 0) {
                    node.Key = text.Trim();
                } else {
                    node.Key = text.Substring(0, colon).Trim();
                    node.KeyValue = text.Substring(colon + 1).Trim();
                }
                open.Peek().Value.Nodes.Add(node);
                open.Push(new KeyValuePair<int,MetaTextLine>(indent, node));
            }
            return root;
        }

    }

}
