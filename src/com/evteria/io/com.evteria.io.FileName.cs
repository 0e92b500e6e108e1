/*
 * Splits a path at its last dot. Name is everything before the dot and Extension is the dot
 * onward, so "js/lib_src.js" gives "js/lib_src" and ".js". With no dot, both stay empty.
 */
namespace com.evteria.io
{
	public class FileName
	{
		string name;
		string extension;
		string path;

		public FileName(string path){
			System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(path, @"(.*)(\.[^.]+)$", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase );
			name = match.Groups[1].ToString();
			extension = match.Groups[2].ToString();
			this.path = path;
		}


		public string Name {
			get{
				return name;
			}
		}

		public string Extension {
			get{
				return extension;
			}
		}

		public string Path{
			get{
				return path;
			}
		}
	}
}
