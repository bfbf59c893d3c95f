// Written by hand: the images the windows load from LorbeRen.Properties.Resources (blank
// placeholder PNGs in Resources/, listed in Resources.resx).
using System.Drawing;
using System.Resources;

namespace LorbeRen.Properties
{
	internal class Resources
	{
		private static readonly ResourceManager resourceManager = new ResourceManager("LorbeRen.Properties.Resources", typeof(Resources).Assembly);

		internal static Bitmap Toolbar => (Bitmap)resourceManager.GetObject("Toolbar");

		internal static Bitmap DXR => (Bitmap)resourceManager.GetObject("DXR");

		internal static Bitmap search => (Bitmap)resourceManager.GetObject("search");

		internal static Bitmap stop => (Bitmap)resourceManager.GetObject("stop");

		internal static Bitmap pause => (Bitmap)resourceManager.GetObject("pause");

		internal static Bitmap resume => (Bitmap)resourceManager.GetObject("resume");
	}
}
