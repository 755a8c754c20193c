/*
 * Groups an EmbeddedPurchase and a Commons instance into one resource.
 */
namespace IxdeNia.Models
{
	public class StyleResource
	{
		public EmbeddedPurchase EmbeddedPurchases { get; set; }

		public Commons Common { get; set; }

		/// <summary>
		/// Creates both parts up front, so neither starts null.
		/// </summary>
		public StyleResource()
		{
			EmbeddedPurchases = new EmbeddedPurchase();
			Common = new Commons();
		}
	}
}
