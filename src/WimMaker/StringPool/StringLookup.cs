// Stand-in for the hidden string pool, which is not part of the source. Nothing is decoded:
// every offset gives empty text, so captions, messages and the imaging tool's command words
// are empty.
namespace StringPool
{
	public static class StringLookup
	{
		public static string Get(int offset)
		{
			return string.Empty;
		}

		public static string SA4El0nhDC(int offset)
		{
			return Get(offset);
		}
	}
}
