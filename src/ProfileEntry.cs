/*
 * Holds a DeviceModel with CDA, market, operator and rank. ToString shows GetDisplayName followed
 * by the CDA in parentheses, e.g. "X (ABC)".
 */
namespace FileTransfer
{
	public sealed partial class ProfileEntry
	{
		public ProfileEntry(DeviceModel model, string cda, string market, string operatorName, int rank)
		{
			this.Model = model;
			this.Cda = cda;
			this.Market = market;
			this.Operator = operatorName;
			this.Rank = rank;
		}

		public DeviceModel Model;
		public string Cda;
		public string Market;
		public string Operator;
		public int Rank;

		public override string ToString()
		{
			return this.GetDisplayName() + " (" + this.Cda + ")";
		}
	}
}
