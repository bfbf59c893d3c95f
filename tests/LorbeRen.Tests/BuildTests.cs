using System.Reflection;
using Xunit;

namespace LorbeRen.Tests
{
	public class BuildTests
	{
		[Fact]
		public void MainProgramAssemblyLoads()
		{
			Assert.NotNull(Assembly.Load("LorbeRen"));
		}
	}
}
