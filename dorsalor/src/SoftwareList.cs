namespace dorsalor
{
	/// <summary>
	/// One page of a category or search list from the store.
	/// </summary>
	public class SoftwareList
	{
		public DownloadList[] downloadlist { get; set; }
		/// <summary>The next page's number, 0 when this is the last page.</summary>
		public int nextpage { get; set; }
		/// <summary>The previous page's number, 0 on the first page.</summary>
		public int prevpage { get; set; }
	}

	/// <summary>
	/// One app in a list.
	/// </summary>
	public class DownloadList
	{
		public string Name { get; set; }
		public string Version { get; set; }
		public string Modified_fmt { get; set; }
		public string Status { get; set; }
		public string Text { get; set; }
		public string Down_url { get; set; }
		public string Suffix { get; set; }
	}
}
