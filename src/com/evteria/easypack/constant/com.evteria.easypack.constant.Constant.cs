namespace com.evteria.easypack.constant
{
	public sealed class Constant
	{
		public const string VERSION = "1.0.0";

		/// <summary>
		/// Site-relative path of the batch list that Compress and FileList read.
		/// </summary>
		public const string BATCH_XML_FILE_PATH = "/resources/metadata/BatchProcess.xml";

		private Constant(){}
	}
}
