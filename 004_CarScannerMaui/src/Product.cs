namespace CarScannerMaui
{
    /// <summary>
    /// Description, price string, currency and price are write-only. They are set through the
    /// constructor or the setters but never read back through this type.
    /// </summary>
    public class Product : IProduct
    {
        /// <summary>
        /// Id and name cannot change after construction.
        /// </summary>
        public string ProductID { get; private set; }
        public string ProductName { get; private set; }
        
        private string  productDescription;
        private string localizedPriceString;
        private string currencyCode;
        public string ProductDescription { set => productDescription = value; }
        public string LocalizedPriceString { get => localizedPriceString; set => localizedPriceString = value; }
        public string CurrencyCode { set => currencyCode = value; }

        private long price;
        public long Price { get => price; set => price = value; }
        
        public Product(string productID, string productName, string productDescription, string localizedPriceString, long price, string currencyCode)
        {
            ProductID = productID;
            ProductName = productName;
            this.productDescription = productDescription;
            this.price = price;
            this.localizedPriceString = localizedPriceString;
            this.currencyCode = currencyCode;
        }
    }
}
