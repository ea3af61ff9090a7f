namespace FileTransfer
{
	public sealed partial class ProfileEntry
	{
		/// <summary>
		/// The model name, e.g. "A1001".
		/// </summary>
		public string GetDisplayName()
		{
			return this.Model.ModelName;
		}
	}
}
