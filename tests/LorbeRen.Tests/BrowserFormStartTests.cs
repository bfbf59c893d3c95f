using System.Windows.Forms;
using Xunit;

namespace LorbeRen.Tests
{
	public class BrowserFormStartTests
	{
		[Fact]
		public void WindowOpensWithItsControlsAndNoMessage()
		{
			FormHarness.Run(() => new BrowserForm(), (form, ui) =>
			{
				Assert.True(form.Visible);
				Assert.Empty(ui.Messages);
			});
		}
	}
}
