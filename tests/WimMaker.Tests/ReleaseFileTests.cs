/*
 * Checks that DeleteDir removes every file and subfolder under a temporary root, including a
 * read-only file, while the root itself survives. Also checks that releasefile returns an empty
 * path for code 5.
 */
using System.IO;
using Xunit;

namespace WimMaker.Tests
{
	public class ReleaseFileTests
	{
		[Fact]
		public void DeleteDirEmptiesTreeAndKeepsFolder()
		{
			string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string nested = Path.Combine(root, "nested", "deeper");
			Directory.CreateDirectory(nested);
			File.WriteAllText(Path.Combine(root, "plain.txt"), "x");
			File.WriteAllText(Path.Combine(nested, "inner.txt"), "x");
			string readOnly = Path.Combine(root, "readonly.txt");
			File.WriteAllText(readOnly, "x");
			File.SetAttributes(readOnly, FileAttributes.ReadOnly);
			try
			{
				Assert.True(new releasefileClass().DeleteDir(root));
				Assert.True(Directory.Exists(root));
				Assert.Empty(Directory.GetFileSystemEntries(root));
			}
			finally
			{
				// The recursive delete in finally removes the temporary tree even when an
				// assertion fails.
				Directory.Delete(root, true);
			}
		}

		[Fact]
		public void ReleasefileGivesEmptyPathForUnknownCode()
		{
			Assert.Equal(string.Empty, new releasefileClass().releasefile(5));
		}
	}
}
