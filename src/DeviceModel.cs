/*
 * Holds a device's model name, revision and serial as given to the constructor.
 */
namespace FileTransfer
{
	public sealed class DeviceModel
	{
		public DeviceModel(string modelName, string revision, string serial)
		{
			this.ModelName = modelName;
			this.Revision = revision;
			this.Serial = serial;
		}

		public string ModelName;
		public string Revision;
		public string Serial;
	}
}
