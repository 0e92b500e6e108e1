/*
 * Contract for turning source text or files into documentation output.
 */
namespace com.evteria.orkinos.v2.text.document
{
	public interface DocumentationGenerator
	{
		void Generate(ref string input);
		void Generate(string inputPath, string outputPath);
	}
}
