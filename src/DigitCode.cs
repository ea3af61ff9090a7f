using System;

namespace FileTransfer
{
	public sealed partial class DigitCode : ICloneable, IComparable
	{
		private int number;
		public const int MinimumValue = 0;
		/// <summary>
		/// Value clamps to this range; the int constructor stores its argument without clamping, so
		/// values outside it can still exist.
		/// </summary>
		public const int MaximumValue = 99999999;

		/// <summary>
		/// Initializes a new instance of the DigitCode class.
		/// </summary>
		public DigitCode(int value)
		{
			this.number = value;
		}

		/// <summary>
		/// Initializes a new instance of the DigitCode class using a string.
		/// </summary>
		public DigitCode(string value)
		{
			if (!IsValid(value))
				throw new ArgumentException();
			// Dashes are stripped before parsing, so "1234-5678" and "12345678" give the same
			// number.
			this.number = int.Parse(value.Replace("-", ""));
		}

		/// <summary>
		/// Gets or sets the underlying value of the instance.
		/// </summary>
		public int Value
		{
			get { return this.number; }
			// Out-of-range values are clamped rather than rejected, e.g. -5 becomes 0 and
			// 123456789 becomes 99999999.
			set { this.number = (value < MinimumValue) ? MinimumValue : (value > MaximumValue) ? MaximumValue : value; }
		}

		/// <summary>
		/// Returns a duplicate copy of the current instance.
		/// </summary>
		public object Clone()
		{
			return new DigitCode(this.number);
		}

		/// <summary>
		/// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
		/// </summary>
		public int CompareTo(object obj)
		{
			// Only instances of exactly DigitCode compare; null or any other type throws instead
			// of ordering.
			if (this == obj)
				return 0;
			if (obj == null)
				throw new ArgumentNullException("obj");
			if (this.GetType() != obj.GetType())
				throw new ArgumentException("obj");
			var other = (DigitCode)obj;
			return this.number.CompareTo(other.Value);
		}

		/// <summary>
		/// Returns a value indicating whether this instance is equal to a specified object.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (this.GetType() != obj.GetType())
				return false;
			var other = (DigitCode)obj;
			return this.number == other.Value;
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		public override int GetHashCode()
		{
			// Matches Equals, which compares only the number, so equal codes hash alike.
			return this.number.GetHashCode();
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		public override string ToString()
		{
			// Always eight digits split 4-4, e.g. 1234 gives "0000-1234". A negative number would
			// yield a leading minus and a shifted split.
			var s = this.number.ToString("D8");
			return s.Substring(0, 4) + "-" + s.Substring(4, 4);
		}
	}
}
