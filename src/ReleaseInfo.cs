/*
 * Describes a release: version, revision, network and file list. ToString joins version and
 * revision with " / ". ReleaseComparer orders releases by passing those two joined strings to
 * CompareVersions.
 */
using System;
using System.Collections.Generic;

namespace FileTransfer
{
	public sealed partial class ReleaseInfo
	{
		public const string Separator = " / ";
		public const string NotAvailable = "N/A";

		public sealed partial class ReleaseComparer : IComparer<ReleaseInfo>
		{
			public ReleaseComparer()
			{
			}

			public int Compare(ReleaseInfo x, ReleaseInfo y)
			{
				return CompareVersions(x.ToString(), y.ToString());
			}
		}

		public ReleaseInfo(string version, string revision, string network, FileEntry[] files)
		{
			this.Version = version;
			this.Revision = revision;
			this.Network = network;
			// The array reference is kept as is, so later changes to it show here and in
			// DownloadForm.
			this.Files = files;
		}

		public string Version;
		public string Revision;
		public string Network;
		public FileEntry[] Files;

		public override string ToString()
		{
			return this.Version + Separator + this.Revision;
		}
	}
}
