/*
 * Tests load text either from a file path (second argument 0) or from a raw string (second
 * argument 1, as in Words), then check word splitting, short-word merging, file-name extraction
 * and the captions of error boxes. Each test instance gets its own random temp folder, created in
 * the constructor and deleted recursively in Dispose, so files made by Write never outlive a test.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ionReaderLite;
using Xunit;

public class DocumentTests : IDisposable
{
	private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	public DocumentTests()
	{
		Directory.CreateDirectory(this.dir);
	}

	public void Dispose()
	{
		Directory.Delete(this.dir, true);
	}

	private string Write(string name, string text)
	{
		string path = Path.Combine(this.dir, name);
		File.WriteAllText(path, text);
		return path;
	}

	private static string[] Words(string text, int countLess)
	{
		ionReaderDocument doc = new ionReaderDocument();
		// Merging is switched on only for a positive limit, so passing 0 gives plain whitespace
		// splitting.
		doc.DontCount = countLess > 0;
		doc.CountLess = countLess;
		Assert.True(doc.initilizeDoc(text, 1));
		Assert.True(doc.isFileLoaded());
		return doc.SplitDocument();
	}

	// Runs a call, closes the message box it shows, and returns the box's caption or null.
	private static string Caption(Action call)
	{
		string caption = null;
		// A Windows Forms timer ticks only while a message loop runs, which a modal box supplies;
		// if no form opens, caption stays null.
		using (Timer timer = new Timer { Interval = 100 })
		{
			timer.Tick += (s, e) =>
			{
				if (Application.OpenForms.Count > 0)
				{
					caption = Application.OpenForms[0].Text;
					Application.OpenForms[0].Close();
				}
			};
			timer.Start();
			call();
		}
		return caption;
	}

	[Fact]
	public void OpensTxtFile()
	{
		ionReaderDocument doc = new ionReaderDocument();
		Assert.True(doc.initilizeDoc(this.Write("story.txt", "one two\r\nthree   four"), 0));
		Assert.True(doc.isFileLoaded());
		Assert.Equal(new[] { "one", "two", "three", "four" }, doc.SplitDocument());
		Assert.Equal("story.txt", doc.FileEndName());
	}

	[Fact]
	public void TakesText()
	{
		Assert.Equal(new[] { "one", "two", "three", "four" }, Words("one two\nthree\r\nfour", 0));
	}

	[Fact]
	public void MergesShortWords()
	{
		// With limit 2 the expected groups are "the", "cat is on a" and "mat".
		Assert.Equal(new[] { "the", "cat is on a", "mat" }, Words("the cat is on a mat", 2));
	}

	[Fact]
	public void RefusesMissingAndUnknownFiles()
	{
		ionReaderDocument doc = new ionReaderDocument();
		Assert.Equal("Error 1012", Caption(() => Assert.False(doc.initilizeDoc(Path.Combine(this.dir, "none.txt"), 0))));
		Assert.False(doc.isFileLoaded());
		Assert.Equal("File Error", Caption(() => Assert.False(doc.initilizeDoc(this.Write("notes.doc", "words"), 0))));
		Assert.False(doc.isFileLoaded());
		// Both failed loads leave no file name behind, so it reads as empty.
		Assert.Equal("", doc.FileEndName());
	}

	[Fact]
	public void FormatStringTurnsTabsIntoSpaces()
	{
		Assert.Equal(new[] { "one", "two", "three" }, Words("one\ttwo  three", 0));
	}

	[Fact]
	public void LoadFileIgnoresCaseOfExtension()
	{
		// A null caption means no error box appeared, so the upper-case extension was accepted.
		Assert.Null(Caption(() => Assert.True(new ionReaderDocument().initilizeDoc(this.Write("STORY.TXT", "words"), 0))));
	}

	[Fact]
	public void FileEndNameTakesLastPartOfAnyPath()
	{
		string cwd = Environment.CurrentDirectory;
		// The current directory is process-wide, so it is restored in finally even if an assertion
		// fails.
		Environment.CurrentDirectory = this.dir;
		try
		{
			// Under Mono a backslash is part of a file name, so both name files in this folder.
			foreach (string path in new[] { "story.txt", @"C:\docs\story.txt" })
			{
				this.Write(path, "words");
				ionReaderDocument doc = new ionReaderDocument();
				Assert.True(doc.initilizeDoc(path, 0));
				Assert.Equal("story.txt", doc.FileEndName());
			}
		}
		finally
		{
			Environment.CurrentDirectory = cwd;
		}
	}

	[Fact]
	public void SplitDocumentKeepsShortWordsBeforeFirstLongerWord()
	{
		// Leading short words have no earlier word to join, so they group with the first longer
		// word after them.
		Assert.Equal(new[] { "I am here", "now" }, Words("I am here now", 2));
	}
}
