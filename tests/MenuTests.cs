using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void ScreensSwitchByNameAndBackReturnsThroughHistory()
	{
		Assert.Equal("Title", Scene.Screens());
		Do("tap Settings");
		Assert.Equal("Settings", Scene.Screens());
		Do("key escape");
		Assert.Equal("Title", Scene.Screens());
		Assert.Contains("[quit]", Do("key return"));
	}
}
