using Xunit;

public class SmokeTest
{
	[Fact]
	public void Placeholder() { Assert.True(true); }
}
