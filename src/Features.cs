namespace MivaDex.CloudPrnt
{
	/// <summary>
	/// Library-wide feature flags, read when a document is created.
	/// </summary>
	public static class Features
	{
		/// <summary>
		/// Advertises ESC/POS among a document's output formats; off by default.
		/// </summary>
		public static bool EnableEscPos { get; set; } = false;
	}
}
