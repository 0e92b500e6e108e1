/*
 * Holds shared encoding settings: code page 1254 for database and file reads, UTF-8 for AJAX
 * input, and ISO-8859-9 for data and XML responses.
 */
namespace com.evteria.constant
{
	public sealed class Constant
	{
		public const int CODEPAGE = 1254;
		
		public const string XML_CONTENT_TYPE = "text/xml;charset=iso-8859-9";
		public const string AJAX_ENCODING = "UTF-8";
		public const string DATA_ENCODING = "ISO-8859-9";
		
		// Database Related Definitions
		public const int DATABASE_CODE_PAGE = CODEPAGE;
		public const int DATAREAD_CODE_PAGE = CODEPAGE;


		private Constant(){}
	}
}
