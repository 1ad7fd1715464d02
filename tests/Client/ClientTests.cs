using System.Linq;
using Xunit;

public class ClientTests
{
	[Fact]
	public void HostRunsAppIntoSplashWithShippedConfig()
	{
		Assert.Equal(0, Program.Main(new[] { "2" }));
		Assert.Equal("127.0.0.1", ServerIPConfig.Instance.ServerIP);
		Assert.Equal(1, MCConfig.Instance.MCFlag);
		Assert.Contains(App.Instance.transform.Cast<UnityEngine.Transform>(), t => t.name.StartsWith("splashpage"));
	}
}
