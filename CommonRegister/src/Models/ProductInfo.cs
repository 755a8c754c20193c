/*
 * A plain data holder for a product's brand, product text, numeric ID and display name. Its
 * properties only read and write their backing fields, with no validation and no change
 * notification.
 */
namespace CommonRegister.Models
{
	public class ProductInfo
	{
		string brand;
        string product;
		/// <summary>
		/// This stays 0 until ProductID is set.
		/// </summary>
		int productID;
        string productName;

        public string Brand
        {
            get { return brand; }
            set
            {
                brand = value;
            }
        }

		public string Product
        {
            get { return product; }
            set
            {
                product = value;
            }
        }
        public int ProductID
        {
            get { return productID; }
            set
            {
                productID = value;
            }
        }

        public string ProductName
        {
            get { return productName; }
            set
            {
                productName = value;
            }
        }
    }
}
