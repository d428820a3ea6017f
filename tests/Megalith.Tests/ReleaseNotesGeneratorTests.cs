/*
 * Runs the release-notes tool in-process through its entry point and checks the HTML it writes.
 * One test feeds a meta-text file and looks for expected fragments of releasenotes.htm. The other
 * gives a missing input path and expects the output folder to stay empty. Each run gets a fresh
 * temporary folder.
 */
using System.IO;
using System.Reflection;
using Xunit;

namespace Megalith.Tests {

    public class ReleaseNotesGeneratorTests {
        static void RunTool(string input, string folder) {
            // The entry point receives one argument: a string array holding the input file, then
            // the output folder.
            Assembly.Load("ReleaseNotesGenerator").EntryPoint.Invoke(null, new object[] { new[] { input, folder } });
        }

        static string NewFolder() {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void Main_WritesReleaseNotesPage() {
            var input = Files.Write(
                "root\n  a: Alpha\n    b: Beta\n" +
                "component: Tool\n" +
                "  Start: 2.0\n    Crash: BugFix\n    Speed: Refactor\n    New thing: Feature\n" +
                "  Patch: update 2.0.1\n    Already done;\n    Plain\n" +
                "  Notes\n    Later.\n");
            var folder = NewFolder();

            RunTool(input, folder);

            // Line endings are normalised so the newlines in the expected fragments match on any
            // platform.
            var page = File.ReadAllText(Path.Combine(folder, "releasenotes.htm")).Replace("\r\n", "\n");
            // Breadcrumb links accumulate the keys of the nested root nodes, /a/ then /a/b/, and
            // the title and heading use the deepest label, Beta.
            Assert.Contains("&raquo; <a href=\"/a/\">Alpha</a> &raquo; <a href=\"/a/b/\">Beta</a>", page);
            Assert.Contains("<title>devsite.example | Beta</title>", page);
            Assert.Contains("<h2>Beta</h2>", page);
            // The Start value names the build, and the Patch value "update 2.0.1" yields the
            // update heading; both download links use "tool" in lower case.
            Assert.Contains("<h2>Сборка 2.0</h2>\n<a href=\"/downloads/tool-2.0.zip\">", page);
            Assert.Contains("<h2>Обновление 2.0.1</h2>\n<a href=\"/downloads/tool-2.0.1.zip\">", page);
            Assert.Contains("<h4>Notes</h4>\n<ul", page);
            // The icon follows each entry's value: BugFix as bug, Refactor as performance, Feature
            // or no value as upgrade; a period is added unless the text ends in ";" or ".".
            Assert.Contains("alt=\"bug\"/>\n Crash.\n", page);
            Assert.Contains("alt=\"performance\"/>\n Speed.\n", page);
            Assert.Contains("alt=\"upgrade\"/>\n New thing.\n", page);
            Assert.Contains("alt=\"upgrade\"/>\n Already done;\n", page);
            Assert.Contains("alt=\"upgrade\"/>\n Plain.\n", page);
            Assert.Contains(" Later.\n", page);
        }

        [Fact]
        public void Main_MissingInputWritesNothing() {
            var folder = NewFolder();

            RunTool(Path.Combine(folder, "missing.mt"), folder);

            Assert.Empty(Directory.GetFiles(folder));
        }
    }

}
