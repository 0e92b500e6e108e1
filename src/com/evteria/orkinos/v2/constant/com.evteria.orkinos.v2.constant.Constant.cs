namespace com.evteria.orkinos.v2.constant {
	public sealed class Constant {
		public const string ORKINOS_VERSION = "2.0.0@20060721";

		public enum GUIState{NOT_INITED = 1, FILE_READY = 2}

		/// <summary>
		/// Code page JSCompressor and JSDocumentationGenerator use for sources, headers and written output.
		/// </summary>
		public const int CODEPAGE = 1254;

		public const int MAX_PROGRESS_LINE_COUNT = 5000;

		private Constant(){}
	}
}
