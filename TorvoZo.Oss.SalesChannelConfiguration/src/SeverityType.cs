namespace TorvoZo.Oss.SalesChannelConfiguration
{
	/// <summary>
	/// Values are ordered by severity, 0 to 2, so numeric comparison ranks seriousness.
	/// </summary>
	public enum SeverityType
	{
		/// <summary>
		/// Indicates the fewest problems.
		/// Notification types that have message that are to be shown
		/// once and only once would for instance be configured as Info.
		/// </summary>
		Info = 0,
		/// <summary>
		/// Moderate problems.
		/// </summary>
		Warning,
		/// <summary>
		/// Indicates the most serious problems.
		/// </summary>
		Error
	};
}
