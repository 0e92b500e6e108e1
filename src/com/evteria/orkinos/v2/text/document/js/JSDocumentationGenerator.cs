namespace com.evteria.orkinos.v2.text.document.js
{
	using System;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.IO;

	/// <summary>Collects the documentation comments of a JavaScript source into an XML documentation file.</summary>
	public class JSDocumentationGenerator : DocumentationGenerator
	{
		/// XML header of the documentation file in the correct encoding format
		private readonly string XML_HEADER  =	
			"<?xml version=\"1.0\" encoding=\"windows-1254\"?>\r\n" +
			"	<documentation>\r\n"+
			"		<meta-data>\r\n"+
			"			<info>XML documentation file generated with orkinos JS Documentation " +
			"Generator</info>\r\n"+
			"			<version>" + com.evteria.orkinos.v2.constant.Constant.ORKINOS_VERSION + "</version>\r\n"+
			"			<copyright>2003 (C) evteria.example</copyright>\r\n"+
			"			<url>http://www.evteria.example/orkinos/</url>\r\n"+
			"		</meta-data>\r\n"+
			"";
		/// Every XML document needs a root tag. This will be written at the end of each file.
		/// --> this finishes the file's content
		private readonly string XML_FOOTER  =						
			"	</documentation>";		    
		/// Regular expression to find java doc comments
		private Regex regJavadocComment ;
		/// Regular expression to find comment starts, ends and each lines of 
		/// a java doc comment
		private Regex  regCommentPart ;
		/// <summary>Creates a DocumentationGenerator with some basic settings.</summary>
		/// <remarks>Initializes an instance of the DocumentationGenetator class.</remarks>
		public JSDocumentationGenerator() : base()
		{
			// The lazy quantifier ends each match at the first closing marker, so consecutive doc
			// comments stay separate matches instead of one span swallowing the code between them.
			regJavadocComment = new Regex("/\\*\\*[\\s\\S]*?\\*/" ,  
				RegexOptions.ECMAScript | RegexOptions.Compiled );
			// Removes the opening and closing markers, plus a star only when it follows a line
			// break and optional whitespace, so stars inside the comment text are kept.
			regCommentPart = 
				new Regex("/\\*\\*|\\*/|\\*(?<=\\r\\n\\s*\\*)" ,  
				RegexOptions.ECMAScript | RegexOptions.Compiled );
		}
		/// <summary>
		/// Merging must run before removal: once the markers are gone, the comments can no longer
		/// be found.
		/// </summary>
		public void Generate(ref string input)
		{
			MergeAllJavaDocComments(ref input);
			RemoveCommentParts(ref input);
		}
		public void Generate(string sourcePath, string destinationPath)
		{
			// The source is read and the result written with code page 1254, so characters outside
			// that page are not preserved.
			Encoding encoding = Encoding.GetEncoding(com.evteria.orkinos.v2.constant.Constant.CODEPAGE);
			StreamReader sr = new StreamReader(sourcePath, encoding);
			string input = sr.ReadToEnd();
			sr.Close();
			
			StringBuilder sb = new StringBuilder();

			// A source without doc comments yields an empty body, giving a file with only the
			// header and footer.
			Generate(ref input);

			sb.Append(XML_HEADER);
			sb.Append(input);
			sb.Append(XML_FOOTER);
			StreamWriter sw = new StreamWriter(destinationPath,false, encoding);        	
			sw.Write(sb.ToString());
			sw.Close();
		}

		/// <summary>
		/// Keeps only the doc comments, concatenated in source order with nothing between them; all
		/// other code is dropped.
		/// </summary>
		private void MergeAllJavaDocComments(ref string input)
		{				
			MatchCollection mc = regJavadocComment.Matches(input);
			StringBuilder temp = new StringBuilder();
			for(int i = 0;i<mc.Count;i++)
			{
				temp.Append(mc[i].Value);				
			}					
			input = temp.ToString();
		}

		private void RemoveCommentParts(ref string input)
		{					
			input = regCommentPart.Replace(input, "");
		}
	}
}
