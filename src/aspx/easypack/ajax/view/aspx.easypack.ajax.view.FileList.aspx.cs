/*
 * Answers an AJAX post with the text of one file picked by position from the batch list XML. The
 * position comes from the intCurrent form field and defaults to 1. Render writes the reply raw as
 * count, position, path and contents joined by '|'. Any exception, including a non-numeric
 * intCurrent or a missing list, replaces the reply with "FileList.ERROR::" and the exception text.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Xml;
using com.evteria.convert;
using com.evteria.easypack.constant;
using com.evteria.userinterface;


namespace aspx.easypack.ajax.view {
	public class FileList : GenericPage {
		private string result = "ERROR";

		override protected void Page_FirstLoad(object sender, EventArgs e) {
            base.Page_FirstLoad(sender, e);
            try{
                string intCurrent = Converter.AjaxToResponse(Request.Form["intCurrent"]);
                int current = 1;
                if(intCurrent != null ){
                    current = Convert.ToInt32(intCurrent);
                }
                using(Stream file = File.Open(Server.MapPath(Constant.BATCH_XML_FILE_PATH), FileMode.Open)){
                
                    XmlTextReader reader = new XmlTextReader(file);
                    reader.XmlResolver = null;
                    int count = 0;
                    string sourceFileName="";
			    
    				// Every node at depth 2 counts toward count, not only the one that is read.
    				// When current is larger than count, no file is read and the reply looks like
    				// "3|5||ERROR".
    				while(reader.Read()){
                        if(reader.Depth == 2){
                            count++;
                            if(count == current){
    							sourceFileName = reader.Value;
    							Encoding encoding = Encoding.GetEncoding(com.evteria.constant.Constant.DATAREAD_CODE_PAGE);
    							StreamReader textReader = new StreamReader(sourceFileName, encoding);
    							result = textReader.ReadToEnd();
    							textReader.Close();
                            }
                        }
                    }
                
                    result = count + "|" + current + "|" + sourceFileName+ "|" + result;
                }
            }catch(Exception exc){
                result = "FileList.ERROR::" + exc.ToString();
            }
        }
        
        protected override void Render(HtmlTextWriter writer) {
            writer.Write(result);
        }
	}
}
