using Xunit;

namespace lorvetia.tests
{
	public class Smoke
	{
		[Fact]
		public void ResourceIdsKeepTheirNumbers()
		{
			Assert.Equal(2130771971, lorvetia.Resource.Attribute.behindWidth);
		}
	}
}
