/*
 * Holds the string tokens of the EMD text format: element start and end markers, attribute start
 * and value separators, the fake root and unnamed-attribute names, tags for references and links,
 * the prefix that substitutes a reference tag, and the quote that opens a string value.
 */
namespace XEP_AlrilixModelData.Infrastructure
{
	public static class XEP_EmdFileConstants
	{
		public const string c_fakeRootElementName = "Root";
		public const string c_elementStart = "(:";
		public const string c_elementEnd = " )";
		public const string c_atributStart = ":";
		public const string c_atributValue = " ";

		public const string c_noNameAttribut = "NoNameAttribut";

		public const string c_refAttributeEmdTag = "@";
		public const string c_linkAttributeEmdTag = "&";
		public const string c_refAttributEmdSubstitutionTag = "Ref_";

		public const string c_attributeValueStringStart = "\"";
	}
}
