using System;
using System.Text;

using com.evteria.constant;

namespace com.evteria.convert{
    /// <summary>
    /// Static helpers only; the private constructor prevents instances.
    /// </summary>
    public class Converter{
        #region String Manipulation
        //============================================================        
        /// <summary>
        ///  Derives a string from a given encoded string.
        /// </summary>
        /// <param name="value">The string needs to be encoded</param>
        private static string ResponseCodePageToAjax(string value){
            // Encodes with DATA_ENCODING and decodes those bytes as UTF-8. ASCII text passes
            // unchanged.
            return Encoding.GetEncoding(Constant.AJAX_ENCODING).GetString(Encoding.GetEncoding(Constant.DATA_ENCODING).GetBytes(value));
        }

        /// <summary>
        /// Derives a string from a non encoded string.Ajax always interprets the incoming code page as UTF-8. But if the code page
        /// is ISO-8859-9 then this method should be used to place a newly created file to the output.
        /// </summary>
        /// <param name="value">string that has to be encoded</param>
        /// <returns>A string that makes sense on Output</returns>
        private static string ProperAjaxToResponseCodePage(string value){
            // Round trip through DATA_ENCODING bytes. Characters that DATA_ENCODING cannot hold
            // come back as the encoding's fallback character.
            return Encoding.GetEncoding(Constant.DATA_ENCODING).GetString(Encoding.Convert(Encoding.GetEncoding(Constant.AJAX_ENCODING), Encoding.GetEncoding(Constant.DATA_ENCODING), Encoding.GetEncoding(Constant.AJAX_ENCODING).GetBytes(value)));
        }


        /// <summary>
        /// Derives a string from an already created file. This method should be used when a file created as a response to a request
        /// originated by Ajax. To display/return the values of the file with turkish characters properly the following method must
        /// be used. The method was not tested with all kinds of fantastical english, arabic, chinese, hmm.. etc characters. Since the
        /// turkish users application this should be safe enough.
        /// </summary>
        /// <param name="value">string that has been created as a response to a request originated by Ajax</param>
        private static string AjaxAsResponseCodePageToProperResponseCodePage(string value){
            return ProperAjaxToResponseCodePage(ResponseCodePageToAjax(value));
        }


        /// <summary>
        /// When reading/loading a string from local or network location. Reader usually assumes it incoming value from the source as
        /// Microsoft-1252 code page regardless of the that it is actually encoded UTF-8 or ISO-8859-9. This methot can be used to
        /// read the string value in whatever encoding its comes into the application process. 
        /// </summary>
        /// <param name="value">Turkish encoded string value might be loaded from a file</param>
        private static string ServerStringToResponseString(string value){
            // Encodes and decodes with the same code page, so characters in CODEPAGE survive and
            // others are replaced. ResponseStringToServerString does identical work.
            return Encoding.GetEncoding(Constant.CODEPAGE).GetString(Encoding.GetEncoding(Constant.CODEPAGE).GetBytes(value));
        }

        private static string ResponseStringToServerString(string value){
            return Encoding.GetEncoding(Constant.CODEPAGE).GetString(Encoding.GetEncoding(Constant.CODEPAGE).GetBytes(value));
        }
        #endregion

        #region Action Methods


        /// <summary>
        /// Converts the incoming string from Ajax into Server encoding.
        /// </summary>
        /// <param name="value">String, certainly encoed in UTF-8.</param>
        /// <returns>String encoded in Server code page</returns>
        public static string AjaxToResponse(string value){
            // Null passes through, so callers can still detect a missing form field.
            if(value == null){
                return null;
            }
            // "\r\n" must be replaced first, so that a Windows line break becomes one tag rather
            // than two. For example, "a\r\nb" gives "a<br />b".
            return AjaxAsResponseCodePageToProperResponseCodePage(value).Replace("\r\n", "<br />").Replace("\r", "<br />").Replace("\n", "<br />");
        }

        public static string ToServer(string value){
            return ResponseStringToServerString(value);
        }

        public static string ToResponse(string value){
            return ServerStringToResponseString(value);
        }

        #endregion

        private Converter(){}
    }
}
