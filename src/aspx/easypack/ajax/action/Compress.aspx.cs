/*
 * Opens the batch XML file at a server-mapped path and passes the value of each node read at depth
 * 2, as a file name, to one shared JavaScript compressor; the whole response is "SUCCESS" or the
 * exception text.
 */
namespace aspx.easypack.ajax.action
{
	using System;
	using System.Xml;
	using System.IO;

	using com.evteria.userinterface;
	using com.evteria.orkinos.v2.text.compress.js;
	using com.evteria.orkinos.v2.text.compress;

	using com.evteria.io;
	using com.evteria.easypack.constant;

	/// <summary>Page that compresses the script files listed in the batch process metadata.</summary>
	public class Compress : GenericPage
	{
		private string result="";
		protected override void Page_FirstLoad(System.Object sender,System.EventArgs e)
		{
			base.Page_FirstLoad(sender,e);
			
			try
			{
				using(Stream file = File.Open(Server.MapPath(Constant.BATCH_XML_FILE_PATH), FileMode.Open))
				{
					XmlTextReader xtr = new XmlTextReader(file);

					CodeCompressor compressor = new JSCompressor();

					while(xtr.Read())
					{
						switch(xtr.Depth)
						{
							// Depth 2 is two levels below the root element, such as text inside a
							// child of the root.
							case 2 : 	CompressFile(xtr.Value,compressor);
								break;		
							default : break;
						}
					}
				}

				result="SUCCESS";

			}catch(Exception exc)
			{
				// An exception ends the loop, so later files stay uncompressed, and its text
				// becomes the response.
				result = exc.ToString();
			}
		}

		private void CompressFile(string fileName, CodeCompressor compressor)
		{
			CompressFile(new FileName(fileName), compressor);
		}

		private void CompressFile(FileName theFileName, CodeCompressor compressor)
		{
			compressor.CompressSpecial(theFileName);
		}

		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{							
			// Writes only the status string, without page markup.
			writer.Write(result);	
		}
	}
}
