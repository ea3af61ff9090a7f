/*
 * Pairs a ProfileEntry with its own CDA, market, operator, priority and rank. ToString gives
 * GetDisplayName, then GetDetails in parentheses, which DownloadForm puts on its Device line.
 */
namespace FileTransfer
{
	public sealed partial class DeviceProfile
	{
		public DeviceProfile(ProfileEntry entry, string cda, string market, string operatorName, int priority, int rank)
		{
			this.Entry = entry;
			this.Cda = cda;
			this.Market = market;
			this.Operator = operatorName;
			this.Priority = priority;
			this.Rank = rank;
		}

		public ProfileEntry Entry;
		public string Cda;
		public string Market;
		public string Operator;
		public int Priority;
		public int Rank;

		public override string ToString()
		{
			return this.GetDisplayName() + " (" + this.GetDetails() + ")";
		}
	}
}
