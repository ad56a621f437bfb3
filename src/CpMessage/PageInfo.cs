/*
 * Holds page geometry from a PAGE_INFO result as the four strings received in JSON, with read-only
 * properties that parse them to doubles. Equality and hashing compare the raw strings, so "72" and
 * "72.0" count as different even though both parse to the same number.
 */
using Newtonsoft.Json;
using System;

namespace MivaDex.CloudPrnt.CpMessage
{
	public class PageInfo
	{
		[JsonProperty]
		internal string paperWidth = string.Empty;
		[JsonProperty]
		internal string printWidth = string.Empty;
		[JsonProperty]
		internal string horizontalResolution = string.Empty;
		[JsonProperty]
		internal string verticalResolution = string.Empty;

		internal PageInfo() { }
		internal PageInfo(string paperWidth, string printWidth, string horizontalResolution, string verticalResolution)
		{
			this.printWidth = printWidth;
			this.paperWidth = paperWidth;
			this.horizontalResolution = horizontalResolution;
			this.verticalResolution = verticalResolution;
		}

		/// <summary>
		/// Double.Parse runs on every read using the current culture, and it throws a
		/// FormatException on an empty or non-numeric string, including the empty default.
		/// </summary>
		[JsonIgnore]
		public double PaperWidthMM { get { return Double.Parse(paperWidth); } }
		[JsonIgnore]
		public double PrintWidthMM { get { return Double.Parse(printWidth); } }
		[JsonIgnore]
		public double HorizontalResolution { get { return Double.Parse(horizontalResolution); } }
		[JsonIgnore]
		public double VerticalResolution { get { return Double.Parse(verticalResolution); } }
		public override bool Equals(object obj)
		{
			var o = obj as PageInfo;
			// A null argument or one that is not a PageInfo falls back to reference equality,
			// which returns false.
			if (o == null) return base.Equals(obj);

			if (paperWidth != o.paperWidth ||
				printWidth != o.printWidth ||
				horizontalResolution != o.horizontalResolution ||
				verticalResolution != o.verticalResolution)
			{
				return false;
			}
			return true;
		}
		public override int GetHashCode()
		{
			// Multiplying by 23 before adding each field mixes the hashes in order; values equal
			// under Equals have equal strings and so always hash the same.
			return ((paperWidth.GetHashCode() * 23 + printWidth.GetHashCode()) * 23
				+ verticalResolution.GetHashCode()) * 23 + horizontalResolution.GetHashCode();
		}
	}
}
