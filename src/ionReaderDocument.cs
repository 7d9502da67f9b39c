using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ionReaderLite;
namespace ionReaderLite
{
	public class ionReaderDocument : IDisposable
	{
		protected string dcText;
		protected string filePath;
		protected bool fileLoaded;
		protected int Count;
		public bool DontCount;
		public int CountLess;
		public bool supportsDoc;

		public ionReaderDocument()
		{
			fileLoaded = false;
			dcText = "";
			filePath = "";
			Count = 0;
			DontCount = false;
			CountLess = 0;
			supportsDoc = false;
		}
		
		private void cr()
		{
		}
		
		///<summary>
		/// initilizeDoc(string path, int clip)
		/// path - variable - file path or the text to read
		/// clip - 0 or 1.  0 = read from path  1 = path is the text to read
		///</summary>
		public bool initilizeDoc(string path, int Clip)
		{
			// Cleared first because LoadFile never sets it true; only a successful FormatString
			// does.
			this.fileLoaded = false;
			if (Clip == 0)
			{
				if (this.LoadFile(path))
				{
					return this.FormatString();
				}
				return false;
			}
			else
			{
				this.dcText = path;
				return this.FormatString();
			}
		}

		/// <summary>
		///Returns file loaded state;
		/// </summary>
		public bool isFileLoaded()
		{
			return this.fileLoaded;
		}

		/// <summary>
		/// FileEndName() - name of the file stripped of the path
		/// </summary>
		public string FileEndName()
		{
			if(fileLoaded)
			{
				// The part after the last '\' or '/', or the whole path where it has neither.
				int part = this.filePath.LastIndexOfAny(new char[] { '\\', '/' });
				return this.filePath.Substring(part + 1);
			}
			return "";
		}
		
		/// <summary>
		/// LoadFile(string path)
		/// path = variable = file to load  Typically a .TXT file.
		/// </summary>
		public bool LoadFile(string path)
		{
			if (!System.IO.File.Exists(path))//Check if the file exists
			{
				MessageBox.Show("Error 1012: Could not load file.  Does the file exist?", "Error 1012");//No such file
				this.fileLoaded = false;
				return false;
			}
			try
			{
				this.filePath = path;
				// Only the last three characters are compared, ignoring case; a path shorter than
				// three characters throws into the catch.
				if (string.Compare(path.Substring(path.Length - 3), "txt", true) == 0)
				{
					System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Open);
					System.IO.StreamReader reader = new System.IO.StreamReader(stream);
					string text = reader.ReadToEnd();
					Application.DoEvents();
					reader.Close();
					stream.Close();
					this.dcText = text;
					return true;
				}
				MessageBox.Show("Unknown file type!", "File Error");
				return false;
			}
			catch (Exception)
			{
				MessageBox.Show("Error 1010: Could not load file.", "Error 1010");
				this.fileLoaded = false;
				return false;
			}
		}
		
		///<summary>
		/// Do we have a text blob to format
		/// </summary>
		public bool FormatString()
		{
			string text1;
			string text2;
			string text3;
			string text4;
			string text5;
			string text6;
			try
			{
				// \n is replaced first, so a CRLF becomes two spaces that the run-collapse below
				// reduces to one, and the \r\n and \n\r replacements then find nothing.
				text6 = this.dcText.Replace("\n", " ");
				this.dcText = text6;
				text5 = text6.Replace("\r", " ");
				this.dcText = text5;
				text4 = text5.Replace("\r\n", " ");
				this.dcText = text4;
				text3 = text4.Replace("\n\r", " ");
				this.dcText = text3;
				text2 = text3.Replace("\t", " ");
				this.dcText = text2;
				text1 = System.Text.RegularExpressions.Regex.Replace(text2, " +", " ");
				this.dcText = text1;
				this.dcText = System.Text.RegularExpressions.Regex.Replace(text1, "\t", " ");
			    
				Application.DoEvents();
				this.fileLoaded = true;
				return true;
			}
			catch (Exception)
			{
				MessageBox.Show("Error 1050: Unable to process document", "Error 1050");
			    
				return false;
			}
		}

		/// <summary>
		/// Turns a massive string into seperate words by exploding at every space
		/// </summary>
		public string[] SplitDocument()
		{
			string[] words = null;
			try
			{
				int longWords = 0;
				words = this.dcText.Split(' ');
				// Each word of CountLess characters or fewer is appended, after a space, to the
				// last longer word; those before the first longer word go in front of it. With
				// CountLess 2, "the cat is on a mat" gives "the", "cat is on a", "mat".
				if (this.DontCount)
				{
					int i = 0;
					while (i < words.GetLength(0))
					{
						if (words[i].Length > this.CountLess)
						{
							longWords = longWords + 1;
						}
						i = i + 1;
					}
					// Sized by the longer words only; merged short words take no slot of their
					// own, save one where no word is longer.
					string[] merged = new string[Math.Max(longWords, 1)];
					int lastLong = 0;
					int nextSlot = 0;
					int j = 0;
					while (j < words.GetLength(0))
					{
						if (words[j].Length <= this.CountLess)
						{
							merged[lastLong] = (merged[lastLong] + " " + words[j]).TrimStart(' ');
						}
						else
						{
							merged[nextSlot] = (merged[nextSlot] + " " + words[j]).TrimStart(' ');
							lastLong = nextSlot;
							nextSlot = nextSlot + 1;
						}
						j = j + 1;
					}
					return merged;
				}
				return words;
			}
			catch (Exception)
			{
				MessageBox.Show("Error 1008: Could not condition file", "Error 1008");
			}
			return words;
		}
		
		#region IDisposable Members

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			// Suppress finalizatin of this class, since this class has already has
			// been cleaned by the calling code
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
