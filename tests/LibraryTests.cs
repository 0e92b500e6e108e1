/*
 * Calls two library functions directly, without a server: the JS documentation generator on a
 * temporary script file, and Converter.AjaxToResponse on mixed line breaks.
 */
using System.IO;
using System.Text;
using Xunit;
using com.evteria.convert;
using com.evteria.orkinos.v2.text.document.js;

namespace easypack.tests {
	public class LibraryTests {
		[Fact]
		public void GenerateKeepsOnlyTheTextOfTheDocComments() {
			string source = Path.GetTempFileName();
			string destination = Path.GetTempFileName();
			File.WriteAllText(source, "/**\r\n * Adds two numbers.\r\n */\r\nfunction add(a, b) { return a + b; }\r\n/** Says hi. */\r\nvar hi = 'hi';\r\n");

			new JSDocumentationGenerator().Generate(source, destination);

			string documentation = File.ReadAllText(destination, Encoding.GetEncoding(1254));
			// Both temporary files are deleted before the assertions, so a failing assertion
			// leaves nothing behind.
			File.Delete(source);
			File.Delete(destination);
			Assert.StartsWith("<?xml version=\"1.0\" encoding=\"windows-1254\"?>\r\n", documentation);
			Assert.EndsWith("</meta-data>\r\n\r\n  Adds two numbers.\r\n  Says hi. \t</documentation>", documentation);
		}

		[Fact]
		public void AjaxToResponseTurnsEachLineBreakIntoOneTag() {
			// CRLF, a lone CR and a lone LF each become exactly one tag, so a CRLF pair is not
			// counted twice.
			Assert.Equal("a<br />b<br />c<br />d", Converter.AjaxToResponse("a\r\nb\rc\nd"));
			Assert.Null(Converter.AjaxToResponse(null));
		}
	}
}
