/*
 * Runs the pages against a live server. The Site fixture copies the project's site folder to a
 * random temporary root, adds two scripts and a header, and starts the serve script on a free
 * loopback port; xUnit builds one Site for all PageTests tests and disposes it after them. Each
 * test writes BatchProcess.xml to choose the scripts, then calls Compress.aspx or FileList.aspx
 * and checks the text answer and the files written.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace easypack.tests {
	/// <summary>A copy of the web root with two scripts, served by the start script.</summary>
	public class Site : IDisposable {
		public readonly string Root;
		private readonly int port;
		private readonly Process server;

		public Site() {
			string project = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the test binaries to the folder holding serve; TrimEnd makes the first
			// step go up a level instead of only dropping the trailing slash.
			while (!File.Exists(Path.Combine(project, "serve"))) {
				project = Path.GetDirectoryName(project.TrimEnd('/'));
			}
			Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			foreach (string file in Directory.GetFiles(Path.Combine(project, "site"), "*", SearchOption.AllDirectories)) {
				// Keeps the path below site with its leading slash: project /p and file
				// /p/site/js/x.js give Root + /js/x.js.
				string copy = Root + file.Substring(project.Length + "site".Length + 1);
				Directory.CreateDirectory(Path.GetDirectoryName(copy));
				File.Copy(file, copy);
			}
			File.WriteAllText(Path.Combine(Root, "lib_src.js"), "function lib() { return 1; }\n");
			File.WriteAllText(Path.Combine(Root, "lib.h"), "/* lib header */");
			File.WriteAllText(Path.Combine(Root, "app.js"), "var app = lib() + 1;\n");

			// Port 0 lets the system pick a free port; the listener is stopped again so the server
			// can bind that port.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			server = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(project, "serve") + "\" " + port + " \"" + Root + "\"") { UseShellExecute = false });
			// Polls FileList.aspx once a second until it answers; after 61 failed tries the last
			// WebException is rethrown.
			for (int tries = 0; ; tries++) {
				try {
					Request("/ajax/view/FileList.aspx", null);
					return;
				} catch (WebException) {
					if (tries == 60) {
						throw;
					}
					System.Threading.Thread.Sleep(1000);
				}
			}
		}

		/// <summary>Writes BatchProcess.xml with one entry for each path.</summary>
		public void List(params string[] paths) {
			File.WriteAllText(Path.Combine(Root, "resources/metadata/BatchProcess.xml"), "<batch><script>" + string.Join("</script><script>", paths) + "</script></batch>");
		}

		/// <summary>A GET without a body, else a form POST.</summary>
		public string Request(string page, string form) {
			using (WebClient client = new WebClient()) {
				if (form == null) {
					return client.DownloadString("http://127.0.0.1:" + port + page);
				}
				client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
				return client.UploadString("http://127.0.0.1:" + port + page, form);
			}
		}

		public void Dispose() {
			// The start script stops both servers on SIGTERM; Process.Kill would leave them running.
			Process.Start("kill", "-TERM " + server.Id).WaitForExit();
			// Waits for the start script to end, so the root is deleted only after that.
			server.WaitForExit();
			Directory.Delete(Root, true);
		}
	}

	public class PageTests : IClassFixture<Site> {
		private readonly Site site;

		public PageTests(Site site) {
			this.site = site;
		}

		[Fact]
		public void CompressWritesEveryListedScript() {
			site.List("lib_src.js", "app.js");

			Assert.Equal("SUCCESS", site.Request("/ajax/action/Compress.aspx", null));
			// The _src suffix is dropped from lib_src.js and the text of lib.h comes first; app.js
			// has no such suffix and gets _compressed added.
			Assert.StartsWith("/* lib header */\r\n/*Code Compressed with orkinos", File.ReadAllText(Path.Combine(site.Root, "lib.js")));
			Assert.True(File.Exists(Path.Combine(site.Root, "app_compressed.js")));
		}

		[Fact]
		public void AMissingScriptFailsOnlyItsOwnRequests() {
			site.List("lib_src.js", "app.js", "missing/gone.js");

			Assert.StartsWith("System.IO.DirectoryNotFoundException", site.Request("/ajax/action/Compress.aspx", null));
			// The third entry is the missing one, so asking FileList for it fails while entry 1
			// still answers.
			Assert.StartsWith("FileList.ERROR::System.IO.DirectoryNotFoundException", site.Request("/ajax/view/FileList.aspx", "intCurrent=3"));
			// BatchProcess.xml is closed again after each failure.
			Assert.Equal("3|1|lib_src.js|function lib() { return 1; }\n", site.Request("/ajax/view/FileList.aspx", "intCurrent=1"));
			Assert.StartsWith("System.IO.DirectoryNotFoundException", site.Request("/ajax/action/Compress.aspx", null));
		}

		[Fact]
		public void FileListAnswersTheNthScript() {
			site.List("lib_src.js", "app.js");

			// The answer is count|index|name|content for the 1-based index sent.
			Assert.Equal("2|2|app.js|var app = lib() + 1;\n", site.Request("/ajax/view/FileList.aspx", "intCurrent=2"));
			// An empty form answers with the first entry.
			Assert.Equal("2|1|lib_src.js|function lib() { return 1; }\n", site.Request("/ajax/view/FileList.aspx", ""));
			Assert.StartsWith("FileList.ERROR::", site.Request("/ajax/view/FileList.aspx", "intCurrent=abc"));
		}
	}
}
