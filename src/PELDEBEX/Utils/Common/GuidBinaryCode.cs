/*
 * Codes that BinaryClassTypeAttribute can attach to a binary class.
 */
namespace PELDEBEX.Utils.Common
{
	public enum GuidBinaryCode
	{
		EntityRelation,
	}
}
