/*
 * Keeps a 256-byte state, key bytes and two indices, set up by Initialize from the key.
 */
namespace FileTransfer
{
	public sealed partial class StreamCipher
	{
		public StreamCipher(byte[] key)
		{
			this.Initialize(key);
		}

		private const int StateSize = 256;
		private byte[] state;
		private byte[] keyBytes;
		private int indexI;
		private int indexJ;
	}
}
