/*
 * Checks that the Adrift bitmap exists with a positive width and that taf and Lydian are not null.
 */
using System.Drawing;
using Xunit;

namespace Tests
{
	public class AdriftTests
	{
		[Fact]
		public void ResourcesGiveTheirBitmapIconAndBytes()
		{
			Bitmap adrift = ADRIFT.My.Resources.Resources.Adrift;
			Assert.NotNull(adrift);
			Assert.True(adrift.Width > 0);
			Assert.NotNull(ADRIFT.My.Resources.Resources.taf);
			Assert.NotNull(ADRIFT.My.Resources.Resources.Lydian);
		}
	}
}
