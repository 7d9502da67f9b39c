using System;
using ionReaderLite;

// example FILE [N] opens FILE; example -c TEXT [N] takes TEXT as the document.
// With N, words of N characters or fewer are merged into the word before.
class Program
{
	static int Main(string[] args)
	{
		int clip = args[0] == "-c" ? 1 : 0;
		ionReaderDocument doc = new ionReaderDocument();
		if (args.Length > clip + 1)
		{
			doc.DontCount = true;
			doc.CountLess = int.Parse(args[clip + 1]);
		}
		if (!doc.initilizeDoc(args[clip], clip))
		{
			return 1;
		}
		Console.WriteLine(doc.FileEndName());
		foreach (string word in doc.SplitDocument())
		{
			Console.WriteLine(word);
		}
		return 0;
	}
}
