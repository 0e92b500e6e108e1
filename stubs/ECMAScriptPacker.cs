// Stand-in for the outside class Dean.Edwards.ECMAScriptPacker, which no package registry serves.
// Written from its one caller, JSCompressor: the minifying is handed on to NUglify, then the
// words of the result are packed into a short self-extracting script (Encoding Normal).
// With Enabled false the script is returned unchanged. FastDecode and SpecialChars are kept as
// set and change nothing here.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using NUglify;

namespace Dean.Edwards {
	public class ECMAScriptPacker {
		public enum PackerEncoding {Normal}

		private const string DIGITS = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

		/// <summary>
		/// Rebuilds the source from the word list: each word's index, in base 62, is looked up
		/// again, and the result is evaluated.
		/// </summary>
		private const string DECODER =
			"eval(function(p,k){var d='" + DIGITS + "';" +
			"return p.replace(/\\w+/g,function(w){var n=0;for(var i=0;i<w.length;i++)n=n*62+d.indexOf(w.charAt(i));return k[n]})}(";

		public ECMAScriptPacker() {
		}

		public bool Enabled { get; set; }

		public PackerEncoding Encoding { get; set; }

		public bool FastDecode { get; set; }

		public bool SpecialChars { get; set; }

		/// <summary>
		/// Minifies the script and, with Encoding Normal, packs its words. Throws with NUglify's
		/// messages when the script is faulty.
		/// </summary>
		public string Pack(string script) {
			if (!Enabled) {
				return script;
			}
			UglifyResult minified = Uglify.Js(script);
			if (minified.HasErrors) {
				throw new Exception(string.Join(Environment.NewLine, minified.Errors));
			}
			List<string> words = new List<string>();
			Dictionary<string, string> indexes = new Dictionary<string, string>();
			string packed = Regex.Replace(minified.Code, "[A-Za-z0-9_]+", delegate(Match word) {
				string index;
				if (!indexes.TryGetValue(word.Value, out index)) {
					index = ToBase62(words.Count);
					indexes.Add(word.Value, index);
					words.Add(word.Value);
				}
				return index;
			});
			packed = packed.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
			return DECODER + "'" + packed + "','" + string.Join("|", words) + "'.split('|')))";
		}

		private static string ToBase62(int number) {
			StringBuilder digits = new StringBuilder();
			do {
				digits.Insert(0, DIGITS[number % 62]);
				number /= 62;
			} while (number > 0);
			return digits.ToString();
		}
	}
}
