namespace com.evteria.orkinos.v2.text.compress
{
	using com.evteria.io;
	/// <summary>
	/// A compressor that removes all extra characters that do not add any semantical
	///	value to the given source code.
	/// </summary>
	public interface CodeCompressor
	{
		void Compress(ref string toBeCompressed);
		void Compress(string sourcePath, string destinationPath);
		/// <summary>
		/// Used by the batch page for each listed file.
		/// </summary>
		void CompressSpecial(  FileName theFileName);
	}
}
