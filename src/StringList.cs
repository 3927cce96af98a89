using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Velnelia.Collections.Specialized
{
	/// <summary>
	/// 文字列のみが格納されることを保証するList
	/// </summary>
	public class StringList : List<string>
	{
		#region ctor
		/// <summary>
		/// 初期化し、空の文字列リストを作成します。
		/// </summary>
		public StringList() : base()
		{
		}

		/// <summary>
		/// 初期化し、ファイルから文字列を読み込みます。
		/// </summary>
		/// <param name="fileName">読み込むファイル名</param>
		public StringList(string fileName)
		{
			this.LoadFromFile(fileName);
		}

		/// <summary>
		/// 初期化し、ファイルから文字列を読み込みます。
		/// </summary>
		/// <param name="fileName">読み込むファイル名</param>
		/// <param name="encoding">テキストの文字コード</param>
		public StringList(string fileName, Encoding encoding)
		{
			this.LoadFromFile(fileName, encoding);
		}
		#endregion
		/// <summary>
		/// 全ての文字列をファイルに保存します。既にファイルが存在する場合は、上書き保存されます。
		/// </summary>
		/// <param name="fileName">保存するファイル名</param>
		public void SaveToFile(string fileName)
		{
			// UTF8 here writes a byte order mark at the start of the file.
			this.SaveToFile(fileName, Encoding.UTF8);
		}

		/// <summary>
		/// 全ての文字列をファイルに保存します。既にファイルが存在する場合は、上書き保存されます。
		/// </summary>
		/// <param name="fileName">保存するファイル名</param>
		/// <param name="encoding">文字コード</param>
		public void SaveToFile(string fileName, Encoding encoding)
		{
			if(fileName == null)
				throw new System.ArgumentNullException("fileName");
			if(encoding == null)
				throw new System.ArgumentNullException("encoding");
			if(fileName == string.Empty)
				throw new System.ArgumentException("fileName is Empty.");
			
			// Passing false for append truncates any existing file, so saving replaces the whole
			// content.
			using(var writer = new StreamWriter(fileName, false, encoding))
			{
				foreach(var value in this)
				{
					// Every line, including the last, ends with the writer's newline, so load then
					// save adds a final newline if the file had none.
					writer.WriteLine(value);
				}
			}
		}

		/// <summary>
		/// ファイルからすべての文字列を読み込みます。
		/// </summary>
		/// <param name="fileName">読み込むファイル名</param>
		public void LoadFromFile(string fileName)
		{
			this.LoadFromFile(fileName, Encoding.UTF8);
		}

		/// <summary>
		/// ファイルからすべての文字列を読み込みます。
		/// </summary>
		/// <param name="fileName">読み込むファイル名</param>
		/// <param name="encoding">文字コード</param>
		public void LoadFromFile(string fileName, Encoding encoding)
		{
			if(fileName == null)
				throw new System.ArgumentNullException("fileName");
			if(encoding == null)
				throw new System.ArgumentNullException("encoding");
			if(fileName == string.Empty)
				throw new System.ArgumentException("fileName is Empty.");
			if(!File.Exists(fileName))
				throw new FileNotFoundException("File Not Found", fileName);
			
			using(var reader = new StreamReader(fileName, encoding))
			{
				// Clearing happens only after all checks pass and the file is open, so a failed call
				// keeps the current lines.
				this.Clear();
				
				// Peek returns -1 at end of stream, so a trailing newline does not add an empty
				// last line; an empty file leaves the list empty.
				while(-1 < reader.Peek())
				{
					this.Add(reader.ReadLine());
				}
			}
		}

		/// <summary>
		/// 指定した文字列がリストに含まれているかどうかを取得します。
		/// 大文字と小文字を区別します。
		/// </summary>
		/// <param name="value">検索する文字列</param>
		public bool Contains(string value)
		{
			return this.Contains(value, false);
		}

		/// <summary>
		/// 指定した文字列がリストに含まれているかどうかを取得します。
		/// </summary>
		/// <param name="value">検索する文字列</param>
		/// <param name="ignoreCase">大文字と小文字を区別しない場合はTrue</param>
		public bool Contains(string value, bool ignoreCase)
		{
			foreach(var item in this)
			{
				// A null item matches only a null value; this branch keeps Equals from being
				// called on null.
				if(item == null)
				{
					if(value == null)
						return true;
				}
				else if(ignoreCase)
				{
					if(item.Equals(value, System.StringComparison.CurrentCultureIgnoreCase))
						return true;
				}
				else
				{
					// Uses the current culture, not ordinal comparison, so results can differ
					// between machines with different culture settings.
					if(item.Equals(value, System.StringComparison.CurrentCulture))
						return true;
				}
			}
			return false;
		}
	}
}
