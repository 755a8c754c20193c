/*
 * Plain data holder for one product name, null until assigned.
 */
namespace IxdeNia.Models
{
	public class Commons
	{
		public string product_name { get; set; }
	}
}
