namespace FileTransfer
{
    public sealed partial class StreamCipher
    {
        /// <summary>
        /// Fills the state with 0 to 255, swaps its bytes in the order that the key gives, and
        /// resets the index pair.
        /// </summary>
        private void Initialize(byte[] key)
        {
            this.keyBytes = key;
            this.state = new byte[StateSize];
            for (int i = 0; i < StateSize; i++)
                this.state[i] = (byte)i;

            for (int i = 0, j = 0; i < StateSize; i++)
            {
                j = (j + this.state[i] + key[i % key.Length]) & 0xFF;
                byte swap = this.state[i];
                this.state[i] = this.state[j];
                this.state[j] = swap;
            }

            this.indexI = 0;
            this.indexJ = 0;
        }
    }
}
