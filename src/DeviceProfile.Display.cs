namespace FileTransfer
{
	public sealed partial class DeviceProfile
	{
		/// <summary>
		/// The entry's display name, e.g. "A1001".
		/// </summary>
		public string GetDisplayName()
		{
			return this.Entry.GetDisplayName();
		}

		/// <summary>
		/// Market and operator of this package, e.g. "AU, Customized AU".
		/// </summary>
		public string GetDetails()
		{
			return this.Market + ", " + this.Operator;
		}
	}
}
