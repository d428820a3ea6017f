/*
 * Checks three reporters through what they visibly produce. The console reporter's output is
 * captured through Console.SetOut and compared line by line. The file reporter's output is read
 * back as code page 1251 text. The terminator must accept every call without effect, and the
 * parser must still return null for an unreadable path when given the terminator.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Megalith.Diagnostics;
using Megalith.Meta;
using Megalith.Parsing;
using Xunit;

namespace Megalith.Tests {

    public class ConsoleLoggingStreamTests {
        [Fact]
        public void RegisterMessage_PrintsWarningsErrorsAndStyleInThreeForms() {
            var stream = new ConsoleLoggingStream { FileName = "f.mt" };
            var node = new MetaTextLine { Index = 7 };
            var output = new StringWriter();
            var saved = Console.Out;
            // Console.Out is restored in the finally block, so a failing call cannot leave later
            // tests writing into this StringWriter.
            Console.SetOut(output);
            try {
                // The enum order (Regular, Warning, Error, Fatal, Debug, Suggestion) fixes the
                // order of the expected lines.
                foreach (Severity s in Enum.GetValues(typeof(Severity))) {
                    stream.RegisterMessage(s, s.ToString());
                    stream.RegisterMessage(s, 12, 0, 3, s.ToString());
                    stream.RegisterMessage(s, MetaTextSelectionMode.Key, node, s.ToString());
                }
            } finally {
                Console.SetOut(saved);
            }

            // Regular and Debug are expected to print nothing, Fatal prints as error and
            // Suggestion as style; the line and node forms show 12 from the argument and 7 from
            // the node's Index.
            Assert.Equal(new[] {
                "f.mt: warning Warning", "f.mt (12): warning Warning", "f.mt (7): warning Warning",
                "f.mt: error Error", "f.mt (12): error Error", "f.mt (7): error Error",
                "f.mt: error Fatal", "f.mt (12): error Fatal", "f.mt (7): error Fatal",
                "f.mt: style Suggestion", "f.mt (12): style Suggestion", "f.mt (7): style Suggestion",
            }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }
    }

    public class FileLoggingStreamTests {
        [Fact]
        public void RegisterMessage_AppendsTimestampedLinesInCodePage1251() {
            // The file starts with one line, so the test can see that the log appends rather than
            // overwrites.
            var path = Files.Write("old line\n");
            var log = new FileLoggingStream(path);
            log.RegisterMessage(Severity.Warning, "Предупреждение");
            log.RegisterMessage(Severity.Error, "second");

            string[] lines;
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.GetEncoding(1251)))
                lines = reader.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal(3, lines.Length);
            Assert.Equal("old line", lines[0]);
            Assert.EndsWith(" [W] Предупреждение", lines[1]);
            Assert.EndsWith(" [E] second", lines[2]);
            // The first 26 characters hold the stamp: 10 for the date, a space, 8 for the time, a
            // dot and 6 fraction digits.
            var stamp = DateTime.ParseExact(lines[1].Substring(0, 26), "yyyy.MM.dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture);
            // A range of 0 to 1 minute requires the stamp to be recent local time and not in the
            // future.
            Assert.InRange((DateTime.Now - stamp).TotalMinutes, 0, 1);
        }
    }

    public class TerminatorTests {
        [Fact]
        public void Instance_SwallowsEveryCall() {
            var t = Terminator.Instance;
            t.RegisterMessage(Severity.Fatal, "a");
            t.RegisterMessage(Severity.Error, 1, 0, 1, "b");
            t.RegisterMessage(Severity.Error, MetaTextSelectionMode.Key, null, "c");
            t.RegisterMarker(1, "d");
            t.RegisterRegion(1, "e");

            Assert.Null(MetaTextParser.ParseFile(Path.Combine(Path.GetTempPath(), "no-such-dir", "x.mt"), t));
        }
    }

}
