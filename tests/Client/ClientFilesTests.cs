/*
 * Checks the CSV reader on temporary files, and the server address loaded from a streaming assets
 * folder put in place for the test.
 */
using System.IO;
using System.Text;
using BRIREREL.Foundations;
using Xunit;

public class ClientFilesTests
{
	[Fact]
	public void CsvToolReadsRowsAndQuotedFields()
	{
		string path = Path.GetTempFileName();
		// Written without a BOM, so the file holds only these bytes.
		File.WriteAllText(path, "key,text\r\nhello,\"a,b\"\r\n", new UTF8Encoding(false));
		var rows = CSVTool.LoadCsv2WithPath(path);
		// Two rows, header and data; the quotes keep the comma inside the second field.
		Assert.Equal(2, rows.Count);
		Assert.Equal(new[] { "hello", "a,b" }, rows[1]);
		// a file saved with LF line endings
		File.WriteAllText(path, "key,text\nhello,\"a,b\"\n", new UTF8Encoding(false));
		Assert.Equal(new[] { "hello", "a,b" }, CSVTool.LoadCsv2WithPath(path)[1]);
	}

	[Fact]
	public void CsvToolKeepsALastRowWithoutLineBreakAndReadsGbkText()
	{
		string path = Path.GetTempFileName();
		// A trailing comma with no line break still yields an empty last field.
		File.WriteAllText(path, "key,text\r\nhello,", new UTF8Encoding(false));
		Assert.Equal(new[] { "hello", "" }, CSVTool.LoadCsv2WithPath(path)[1]);
		// GBK text whose last character reads as the start of a UTF-8 sequence
		File.WriteAllBytes(path, Encoding.GetEncoding("GBK").GetBytes("key,text\r\nhello,岐"));
		Assert.Equal(new[] { "hello", "岐" }, CSVTool.LoadCsv2WithPath(path)[1]);
	}

	[Fact]
	public void ServerIPConfigLoadsItsFile()
	{
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(dir, "Config"));
		File.WriteAllText(Path.Combine(dir, "Config/ServerIP.txt"), "127.0.0.1");
		string shipped = UnityEngine.Application.streamingAssetsPath;
		// The path is swapped for the test and restored in finally, so later tests see the shipped
		// one.
		UnityEngine.Application.streamingAssetsPath = dir;
		try
		{
			ServerIPConfig.Instance.LoadConfig();
			Assert.Equal("127.0.0.1", ServerIPConfig.Instance.ServerIP);
		}
		finally { UnityEngine.Application.streamingAssetsPath = shipped; }
	}
}
