namespace Drabevex.Tests;

public class SmokeTests
{
    [Fact]
    public void Runs() => Assert.True(OperatingSystem.IsLinux() || OperatingSystem.IsWindows());
}
