using System;
using System.Collections.Generic;
using Megalith.Meta;
using Megalith.Model;
using Megalith.Parsing;
using Xunit;

namespace Megalith.Tests {

    public class ReportingHelperTests {
        class Fix : IQuickFixAction {
            public MetaTextLine Node;
        }

        class FixFactory : IQuickFixActionFactory {
            public IQuickFixAction Create(MetaTextLine node) { return new Fix { Node = node }; }
        }

        class Decoder : IMessageDecoder {
            public string FormatMessage(string kind, string message) { return kind + "|" + message; }
        }

        static readonly MetaTextLine Root = MetaTextParser.ParseFile(Files.Write("p\n    c1: v\n    c2\n    c3\n"), new Recorder());
        static readonly MetaTextLine P = Root.Nodes[0];

        [Fact]
        public void ErrorOnAllChildren_OneMessagePerChildWithOneFixEach() {
            // Both helpers go through the same checks, so the two names are expected to behave
            // alike.
            var helpers = new Action<IMetaTextLoggingStream, IQuickFixActionFactory>[] {
                (r, f) => r.RegisterErrorOnAllChildren(P, MetaTextSelectionMode.AllText, "e", f),
                (r, f) => r.ReportErrorOnAllNodes(P, MetaTextSelectionMode.AllText, "e", f),
            };
            foreach (var helper in helpers) {
                var plain = new Recorder();
                helper(plain, null);
                Assert.Equal(new[] {"Error AllText 2: e", "Error AllText 3: e", "Error AllText 4: e"}, plain.Messages);
                // With a null factory, each message still gets a fix array, but it is empty.
                Assert.All(plain.QuickFixes, Assert.Empty);

                var withFix = new Recorder();
                helper(withFix, new FixFactory());
                Assert.Equal(plain.Messages, withFix.Messages);
                // With a factory, each child's message carries exactly one fix, made for that same
                // child, in child order.
                Assert.Equal(P.Nodes, withFix.QuickFixes.ConvertAll(q => ((Fix)Assert.Single(q)).Node));
            }
        }

        [Fact]
        public void Inspections_KeepTheirSeverity() {
            var inspection = new Inspection { Severity = Severity.Suggestion, Error = "i" };
            var r = new Recorder();
            r.RegisterErrorOnAllChildNodes(P, inspection);
            r.RegisterMessage(MetaTextSelectionMode.AllText, P, inspection);

            // The all-children helper reports in Key mode, while the single-node overload uses the
            // mode it is given; both keep Suggestion instead of Error.
            Assert.Equal(new[] {"Suggestion Key 2: i", "Suggestion Key 3: i", "Suggestion Key 4: i", "Suggestion AllText 1: i"}, r.Messages);
        }

        [Fact]
        public void ReportErrorOnNodesFrom_ReportsFromIndexOnly() {
            var r = new Recorder();
            r.ReportErrorOnNodesFrom(P, 1, "surplus");
            r.ReportErrorOnNodesFrom(P, 3, "none");

            Assert.Equal(new[] {"Error AllText 3: surplus", "Error AllText 4: surplus"}, r.Messages);
        }

        [Fact]
        public void RegisterErrorIfKeyValueEmpty_WhitespaceCountsAsEmpty() {
            var r = new Recorder();
            // A whitespace-only value counts as empty, while c1 has the value "v" and passes.
            r.RegisterErrorIfKeyValueEmpty(new MetaTextLine { Index = 9, KeyValue = "  " }, "empty");
            r.RegisterErrorIfKeyValueEmpty(P.Nodes[0], "has a value");

            Assert.Equal(new[] {"Error Key 9: empty"}, r.Messages);
            // The one message carries a fix array holding a single null entry.
            Assert.Null(Assert.Single(r.QuickFixes[0]));
        }

        [Fact]
        public void AssertHaveNodes_ReportsDecodedMessageOnlyWithoutChildren() {
            var r = new Recorder();
            r.AssertHaveNodes(P, new Decoder(), "no children");
            r.AssertHaveNodes(P.Nodes[1], new Decoder(), "no children");

            Assert.Equal(new[] {"Error Key 3: Error|no children"}, r.Messages);
        }

        [Fact]
        public void PlainWarningsAndErrors() {
            var r = new Recorder();
            r.RegisterWarning("w");
            r.RegisterError("e");
            r.Error(MetaTextSelectionMode.AllText, P, "x");

            // RegisterWarning and RegisterError report on the whole file, while Error reports on
            // the node with Error severity.
            Assert.Equal(new[] {"Warning: w", "Error: e", "Error AllText 1: x"}, r.Messages);
        }
    }

    public class RegexCacheTests {
        [Fact]
        public void Match_UsesOneCompiledExpressionPerPattern() {
            Assert.True(RegexCache.Match("^a+b$", "aaab"));
            Assert.False(RegexCache.Match("^a+b$", "aba"));
            // Assert.Same shows that a repeated lookup returns the cached object rather than
            // building a new one.
            Assert.Same(RegexCache.QueryExpression("^a+b$"), RegexCache.QueryExpression("^a+b$"));
        }
    }

}
