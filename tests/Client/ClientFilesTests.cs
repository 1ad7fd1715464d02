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
		File.WriteAllText(path, "key,text\r\nhello,\"a,b\"\r\n", new UTF8Encoding(false));
		var rows = CSVTool.LoadCsv2WithPath(path);
		Assert.Equal(2, rows.Count);
		Assert.Equal(new[] { "hello", "a,b" }, rows[1]);
	}

	[Fact]
	public void ServerIPConfigLoadsItsFile()
	{
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(dir, "Config"));
		File.WriteAllText(Path.Combine(dir, "Config/ServerIP.txt"), "127.0.0.1");
		UnityEngine.Application.streamingAssetsPath = dir;
		ServerIPConfig.Instance.LoadConfig();
		Assert.Equal("127.0.0.1", ServerIPConfig.Instance.ServerIP);
	}
}
