/*
 * Appends timestamped log lines to a file. The constructor opens the file for appending in code
 * page 1251, each RegisterMessage call writes one line tagged by severity and flushes it, and
 * Dispose closes the file.
 */
using System;
using Megalith.Model;
using Megalith.Meta;

using System.IO;
using System.Text;

namespace Megalith.Diagnostics {

    public class FileLoggingStream : ILoggingStream, IDisposable {

        private StreamWriter FOutput;

        /// <summary>
        /// Creates the file if it is absent and appends otherwise. FileShare.Read lets other
        /// readers open the file while it is held, but a second writer cannot open it.
        /// </summary>
        public FileLoggingStream(string source) {
            // Code page 1251 is not built into .NET Core runtimes, so the code-pages provider must
            // be registered before GetEncoding can find it.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            FOutput = new StreamWriter(File.Open(source, FileMode.Append, FileAccess.Write, FileShare.Read), Encoding.GetEncoding(1251));
        }

        public void RegisterMessage(Severity s, string message) {
            // Each line holds a microsecond timestamp, a one-letter tag, the message and an
            // explicit \n, for example "<timestamp> [W] disk low".
            switch (s) {
                case Severity.Regular: FOutput.Write(String.Format("{0:yyyy.MM.dd HH:mm:ss.ffffff} [M] {1}\n",DateTime.Now,message)); break;
                case Severity.Warning: FOutput.Write(String.Format("{0:yyyy.MM.dd HH:mm:ss.ffffff} [W] {1}\n",DateTime.Now,message)); break;
                case Severity.Error: FOutput.Write(String.Format("{0:yyyy.MM.dd HH:mm:ss.ffffff} [E] {1}\n",DateTime.Now,message)); break;
                case Severity.Fatal: FOutput.Write(String.Format("{0:yyyy.MM.dd HH:mm:ss.ffffff} [F] {1}\n",DateTime.Now,message)); break;
                case Severity.Debug: FOutput.Write(String.Format("{0:yyyy.MM.dd HH:mm:ss.ffffff} [D] {1}\n",DateTime.Now,message)); break;
                case Severity.Suggestion: FOutput.Write(String.Format("{0:yyyy.MM.dd HH:mm:ss.ffffff} [S] {1}\n",DateTime.Now,message)); break;
                // A severity value outside the named cases is still logged, tagged [?].
                default: FOutput.Write(String.Format("{0:yyyy.MM.dd HH:mm:ss.ffffff} [?] {1}\n",DateTime.Now,message)); break;
            }
            // Flushing per message puts each line on disk before the call returns.
            FOutput.Flush();
        }

        /// <summary>
        /// Disposing the writer closes the underlying file as well, and writes after this throw.
        /// </summary>
        public void Dispose() {
            FOutput.Dispose();
        }
	}
}
