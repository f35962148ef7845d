namespace PELDEBEX.Utils.Common
{
	/// <summary>
	/// Helpers for Equals and GetHashCode that accept null values.
	/// </summary>
	public static class EquatableUtils
	{
		/// <summary>
		/// Folds the hash of value into the running hashcode; a null value counts as 0.
		/// </summary>
		public static int GetObjectHashCode<T>(T value, int hashcode)
		{
			return unchecked(hashcode * 31 + (value == null ? 0 : value.GetHashCode()));
		}

		/// <summary>
		/// Equals that accepts null on either side; two nulls are equal.
		/// </summary>
		public static bool EqualTo<T>(T a, T b)
		{
			return Equals(a, b);
		}
	}
}
