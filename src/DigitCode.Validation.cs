using System.Text.RegularExpressions;

namespace FileTransfer
{
	public sealed partial class DigitCode
	{
		/// <summary>
		/// True for eight digits, optionally split 4-4 by a dash: "1234-5678" or "12345678".
		/// </summary>
		public static bool IsValid(string value)
		{
			return value != null && Regex.IsMatch(value, "^([0-9]{8}|[0-9]{4}-[0-9]{4})$");
		}
	}
}
