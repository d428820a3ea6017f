/*
 * Pins down the parser's tree shape, line numbers and failure path. It then uses a parsed list
 * with two children to check the index-based selectors. The selectors return a child's key, or its
 * value converted to the requested type. They give null when the child or value is missing, and
 * report a missing child only when built with an inspection.
 */
using System.IO;
using Megalith.Meta;
using Megalith.Model;
using Megalith.Parsing;
using Xunit;

namespace Megalith.Tests {

    public class MetaTextParserTests {
        [Fact]
        public void ParseFile_NestsByIndentSplitsAtFirstColonAndNumbersLines() {
            var path = Files.Write("a: A\n    b: B\n        c: http://x:1\n\n    d\ne:  E \n");
            var reporter = new Recorder();
            var root = MetaTextParser.ParseFile(path, reporter);

            Assert.Equal(path, reporter.FileName);
            Assert.Empty(reporter.Messages);
            Assert.Equal(new[] {"a", "e"}, root.Nodes.ConvertAll(n => n.Key));
            var a = root.QueryNode("a");
            Assert.Equal(new[] {"b", "d"}, a.Nodes.ConvertAll(n => n.Key));
            var c = a.QueryNode("b").Nodes[0];
            Assert.Equal("c", c.Key);
            Assert.Equal("http://x:1", c.KeyValue);
            Assert.Null(a.QueryNode("d").KeyValue);
            Assert.Equal("E", root.QueryNode("e").KeyValue);
            Assert.Equal(new[] {1, 2, 3, 5, 6}, new[] {a.Index, a.Nodes[0].Index, c.Index, a.Nodes[1].Index, root.Nodes[1].Index});
            // QueryNode looks only at direct children, so the nested b is not found from the root.
            Assert.Null(root.QueryNode("b"));
        }

        [Fact]
        public void ParseFile_MissingFileGivesNullAndOneFatalReport() {
            // The directory does not exist, so reading throws DirectoryNotFoundException, an
            // IOException, which the parser reports as Fatal.
            var path = Path.Combine(Path.GetTempPath(), "no-such-dir", "missing.mt");
            var reporter = new Recorder();

            Assert.Null(MetaTextParser.ParseFile(path, reporter));
            var message = Assert.Single(reporter.Messages);
            Assert.StartsWith("Fatal: ", message);
            Assert.Contains("missing.mt", message);
        }
    }

    public class SelectorTests {
        /// <summary>
        /// The "list" node has child "first" with value 42 at index 0 and child "second" with no
        /// value at index 1.
        /// </summary>
        static readonly MetaTextLine List = MetaTextParser.ParseFile(Files.Write("list\n    first: 42\n    second\n"), new Recorder()).Nodes[0];

        [Fact]
        public void Selectors_ReturnKeyAndConvertedValueOfChildAtIndex() {
            var reporter = new Recorder();

            Assert.Equal("second", new KeyNameByIndexSelectorAttribute(1).Selector.Select(typeof(string), List, reporter));
            Assert.Equal(42, new KeyValueByIndexSelectorAttribute(0).Selector.Select(typeof(int), List, reporter));
            // A child without a value gives null even when an int is requested.
            Assert.Null(new KeyValueByIndexSelector(1).Select(typeof(int), List, reporter));
            Assert.Empty(reporter.Messages);
        }

        [Fact]
        public void Selectors_MissingChildGivesNullReportedOnlyWhenMandatory() {
            var mandatory = new Inspection { Severity = Severity.Warning, Error = "needs a third" };
            var reporter = new Recorder();
            // Index 2 is past the two children, and these selectors are built without an
            // inspection.
            IMetaTextSelector[] optional = { new KeyNameByIndexSelector(2), new KeyValueByIndexSelector(2) };
            foreach (var s in optional)
                Assert.Null(s.Select(typeof(string), List, reporter));
            Assert.Empty(reporter.Messages);

            IMetaTextSelector[] required = { new KeyNameByIndexSelector(2, mandatory), new KeyValueByIndexSelector(2, mandatory) };
            foreach (var s in required)
                Assert.Null(s.Select(typeof(string), List, reporter));
            Assert.Equal(new[] {"Warning Key 1: needs a third", "Warning Key 1: needs a third"}, reporter.Messages);
        }
    }

}
