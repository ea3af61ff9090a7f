/*
 * One file of a release: id, name, uncompressed and compressed size, flags and checksum. The
 * nested comparer orders entries by size, then by id.
 */
using System;

namespace FileTransfer
{
	public sealed class FileEntry
	{
		public ulong Id;
		public string Name;
		public ulong Size;
		public ulong CompressedSize;
		public ushort Flags;
		public ulong Checksum;

		public sealed class FileEntryComparer : System.Collections.Generic.IComparer<FileEntry>
		{
			public FileEntryComparer()
			{
			}

			public int Compare(FileEntry x, FileEntry y)
			{
				// Equal sizes fall back to Id: two entries of size 10 with ids 7 and 3 sort id 3
				// first. A null entry throws here.
				int l = x.Size.CompareTo(y.Size);
				if (l != 0)
					return l;
				return x.Id.CompareTo(y.Id);
			}
		}

		public FileEntry(ulong id, string name, ulong size, ulong compressedSize, ushort flags, ulong checksum)
		{
			this.Id = id;
			this.Name = name;
			this.Size = size;
			this.CompressedSize = compressedSize;
			this.Flags = flags;
			this.Checksum = checksum;
		}
	}
}
