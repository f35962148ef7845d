using System;

namespace PELDEBEX.Utils.Common
{
	/// <summary>
	/// Names the binary code of a class written in the custom binary format.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public class BinaryClassTypeAttribute : Attribute
	{
		public BinaryClassTypeAttribute(GuidBinaryCode code)
		{
			Code = code;
		}

		public GuidBinaryCode Code { get; private set; }
	}
}
