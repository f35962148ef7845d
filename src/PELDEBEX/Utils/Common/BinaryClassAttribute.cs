using System;

namespace PELDEBEX.Utils.Common
{
	/// <summary>
	/// Marks a class that is written in the custom binary format.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public class BinaryClassAttribute : Attribute
	{
	}
}
