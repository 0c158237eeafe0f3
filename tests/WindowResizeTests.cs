using System;
using System.Runtime.InteropServices;
using Xunit;

public class WindowResizeTests
{
	struct RECT
	{
		public int left, top, right, bottom;
	}

	[DllImport("user32.dll")]
	static extern bool GetWindowRect(IntPtr hwnd, out RECT rect);

	[Fact]
	public void SetPositionMovesTheGameWindowAndKeepsItsSizeWhenNoneIsGiven()
	{
		WindowResize.SetPosition(10, 20, 300, 200);
		WindowResize.SetPosition(50, 60);

		RECT rect;
		Assert.True(GetWindowRect(WindowResize.FindWindow(null, "Scavenger Sweeper"), out rect));
		Assert.Equal(new[] { 50, 60, 350, 260 }, new[] { rect.left, rect.top, rect.right, rect.bottom });
		Assert.Equal(IntPtr.Zero, WindowResize.FindWindow(null, "Another Window"));
	}
}
