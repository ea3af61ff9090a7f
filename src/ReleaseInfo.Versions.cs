using System;

namespace FileTransfer
{
	public sealed partial class ReleaseInfo
	{
		public sealed partial class ReleaseComparer
		{
			private static readonly char[] VersionSeparators = { '.', ' ', '/' };

			/// <summary>
			/// Compares two version texts part by part, numeric parts as numbers and the rest as
			/// text; where one is a prefix of the other, the shorter is lower.
			/// </summary>
			public static int CompareVersions(string x, string y)
			{
				string[] parts1 = x.Split(VersionSeparators, StringSplitOptions.RemoveEmptyEntries);
				string[] parts2 = y.Split(VersionSeparators, StringSplitOptions.RemoveEmptyEntries);

				for (int i = 0; i < parts1.Length && i < parts2.Length; i++)
				{
					long number1, number2;
					int result = (long.TryParse(parts1[i], out number1) && long.TryParse(parts2[i], out number2))
						? number1.CompareTo(number2)
						: string.CompareOrdinal(parts1[i], parts2[i]);
					if (result != 0)
						return result;
				}

				return parts1.Length.CompareTo(parts2.Length);
			}

			/// <summary>
			/// Compares two package version texts as CompareVersions does, with NotAvailable lowest.
			/// </summary>
			public static int ComparePackageVersions(string x, string y)
			{
				bool missing1 = x == NotAvailable;
				bool missing2 = y == NotAvailable;
				if (missing1 || missing2)
					return missing2.CompareTo(missing1);

				return CompareVersions(x, y);
			}
		}
	}
}
