/*
 * xUnit tests for StringList: loading, saving, encodings, case matching, nulls and argument
 * checks. Each test gets its own temporary directory, which Dispose deletes along with its files.
 * FileWith writes text there under a fresh name, as UTF-8 without a byte order mark unless another
 * encoding is given, so loads see only the given characters.
 */
using System;
using System.IO;
using System.Text;
using Velnelia.Collections.Specialized;
using Xunit;

public class StringListTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets a separate directory.
	/// </summary>
	readonly string dir = Directory.CreateTempSubdirectory().FullName;

	public void Dispose() => Directory.Delete(dir, true);

	string FileWith(string text, Encoding encoding = null)
	{
		// A fresh Guid name keeps files within one test from overwriting each other.
		var file = Path.Combine(dir, Guid.NewGuid() + ".txt");
		File.WriteAllText(file, text, encoding ?? new UTF8Encoding(false));
		return file;
	}

	[Fact]
	public void LoadGivesLinesInOrderWithoutTrailingEmptyLine()
	{
		// The final newline ends the last line instead of adding an empty one, but the blank
		// middle line is kept.
		Assert.Equal(new[] { "b", "", "a" }, new StringList(FileWith("b\n\na\n")));
	}

	[Fact]
	public void LoadReadsGivenEncodingAndLoadFromFileReplacesLines()
	{
		var list = new StringList(FileWith("café\r\nx", Encoding.Latin1), Encoding.Latin1);
		Assert.Equal(new[] { "café", "x" }, list);
		// An empty file gives no lines, and the two earlier lines are dropped.
		list.LoadFromFile(FileWith(""));
		Assert.Empty(list);
	}

	[Fact]
	public void SaveThenLoadGivesSameLines()
	{
		var file = FileWith("1\n2\n3\n4\n5\n");
		// Saving three lines over a five-line file must leave none of the old lines behind.
		new StringList { "x", "", "y" }.SaveToFile(file);
		Assert.Equal(new[] { "x", "", "y" }, new StringList(file));
	}

	[Fact]
	public void SaveDefaultsToUtf8WithByteOrderMarkAndSaveWithEncodingUsesIt()
	{
		var file = FileWith("");
		new StringList { "é" }.SaveToFile(file);
		// EF BB BF is the UTF-8 byte order mark, and C3 A9 is é in UTF-8.
		Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF, 0xC3, 0xA9 }, File.ReadAllBytes(file)[..5]);
		new StringList { "é" }.SaveToFile(file, Encoding.Latin1);
		// In Latin1, é is the single byte E9, with no mark before it.
		Assert.Equal(0xE9, File.ReadAllBytes(file)[0]);
	}

	[Fact]
	public void ContainsIsCaseSensitiveUnlessIgnoreCase()
	{
		var list = new StringList { "Apple" };
		Assert.True(list.Contains("Apple"));
		Assert.False(list.Contains("apple"));
		Assert.False(list.Contains("apple", false));
		Assert.True(list.Contains("apple", true));
		Assert.False(list.Contains("pear", true));
	}

	[Fact]
	public void NullItemMatchesOnlyNullValue()
	{
		Assert.True(new StringList { "a", null }.Contains(null));
		Assert.False(new StringList { null }.Contains("a", true));
		Assert.False(new StringList { "a" }.Contains(null));
	}

	[Fact]
	public void BadArgumentsThrow()
	{
		var list = new StringList();
		var file = FileWith("a");
		Assert.Throws<ArgumentNullException>(() => list.LoadFromFile(null));
		Assert.Throws<ArgumentNullException>(() => list.LoadFromFile(file, null));
		Assert.Throws<ArgumentException>(() => list.LoadFromFile(""));
		Assert.Throws<ArgumentNullException>(() => list.SaveToFile(null));
		Assert.Throws<ArgumentNullException>(() => list.SaveToFile(file, null));
		Assert.Throws<ArgumentException>(() => list.SaveToFile(""));
	}

	[Fact]
	public void MissingOrLockedFileThrowsAndKeepsLines()
	{
		var list = new StringList { "keep" };
		Assert.Throws<FileNotFoundException>(() => list.LoadFromFile(Path.Combine(dir, "missing.txt")));
		Assert.Equal(new[] { "keep" }, list);
		var file = FileWith("a");
		// FileShare.None makes the load fail to open the file while this handle is held.
		using(new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
			Assert.Throws<IOException>(() => list.LoadFromFile(file));
		// Both failed loads leave the list unchanged.
		Assert.Equal(new[] { "keep" }, list);
	}
}
