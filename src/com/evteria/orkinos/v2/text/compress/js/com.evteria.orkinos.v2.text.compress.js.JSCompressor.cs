/*
 * Packs JavaScript with the ECMAScriptPacker and writes the result to disk. The file overload
 * reads the source in code page 1254 and packs it through Compress(ref). It puts a matching .h
 * header in front when one exists and overwrites the destination. CompressSpecial only chooses the
 * destination name.
 */
using System;
using System.IO;
using System.Text;
using com.evteria.io;

namespace com.evteria.orkinos.v2.text.compress.js {
	public class JSCompressor : CodeCompressor{
		public JSCompressor()
		{
		}

		/// <summary>
		/// Replaces the argument with the packed text, preceded by a line break and a banner
		/// comment.
		/// </summary>
		public void Compress(ref string toBeCompressed){
			Dean.Edwards.ECMAScriptPacker packer = new Dean.Edwards.ECMAScriptPacker();
			packer.Enabled = true;
			packer.Encoding = Dean.Edwards.ECMAScriptPacker.PackerEncoding.Normal;
			packer.FastDecode = true;
			packer.SpecialChars = true;
			toBeCompressed = packer.Pack(toBeCompressed);
			StringBuilder sb = new StringBuilder();
			sb.Append("\r\n/*Code Compressed with orkinos v.2.0.0 - http://www.packer.example/orkinos*/");
			sb.Append(toBeCompressed);
			toBeCompressed = sb.ToString();

		}

		public void CompressSpecial(FileName theFileName){
			// A path containing "_src.js" drops the last "_src", so "js/lib_src.js" becomes
			// "js/lib.js". Any other path gains a suffix, so "js/app.js" becomes
			// "js/app_compressed.js".
			if(theFileName.Path.IndexOf("_src.js") > -1){
				Compress(theFileName.Path, theFileName.Name.Substring(0, theFileName.Name.LastIndexOf("_src")) + theFileName.Extension);
				return;
			}
			  
			Compress(theFileName.Path, theFileName.Name + "_compressed" + theFileName.Extension);
			
		}

		public void Compress(string sourcePath, string destinationPath){
			System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(com.evteria.orkinos.v2.constant.Constant.CODEPAGE);
			StreamReader reader = new StreamReader(sourcePath, encoding);
			string toBeCompressed = reader.ReadToEnd();
			reader.Close();
			Compress(ref toBeCompressed);
            
			FileName sourceFileName = new FileName(sourcePath);
            
			// Every "_src" in the file name, and none in its directories, is removed, so
			// "dir/lib_src.js" looks for "dir/lib.h". A missing header adds nothing.
			string headerPath =  System.Text.RegularExpressions.Regex.Replace(sourceFileName.Name, @"_src(?=[^/\\]*$)", "") + ".h";
			string header = "";
			if(File.Exists(headerPath)){

				reader = new StreamReader(headerPath, encoding);
				header = reader.ReadToEnd();
				reader.Close();
			}

			// Opened with append set to false, so an existing destination file is replaced.
			StreamWriter strmWriter = new StreamWriter(destinationPath, false, encoding);
            
			strmWriter.Write(header + toBeCompressed);
			strmWriter.Close();

		}
	}
}
