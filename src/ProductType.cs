using System;
using System.Collections.Generic;

namespace TrackIt.Core.Licensing
{
   /// <summary>
   /// Use this to identify the product composing our licensing automation
   /// </summary>
    public class ProductType
    {
        /// <summary>
        /// Must be declared before the static fields below, since static initializers run in
        /// textual order and BuildProductType uses this dictionary.
        /// </summary>
        private static Dictionary<string, ProductType> _productTypes = new Dictionary<string, ProductType>();

        private string _productTypeLetter;
        private string _productTypeName;

        /// <summary>
        /// The full name of the product type
        /// </summary>
        public string Name
        {
            get { return _productTypeName; }
        }

        /// <summary>
        /// Letter representation of the product type
        /// </summary>
        public string Letter
        {
            get { return _productTypeLetter; }
        }

        public static readonly ProductType Unknown = BuildProductType("", "Unknown");
        public static readonly ProductType Standard = BuildProductType("S", "Standard");
        public static readonly ProductType Professional = BuildProductType("P", "Professional");
        public static readonly ProductType Enterprise = BuildProductType("E", "Enterprise");
        public static readonly ProductType Demo = BuildProductType("D", "Demo");

        /// <summary>
        /// Returns the product type matching the given letter
        /// </summary>
        /// <param name="productTypeLetter">Letter of the desired product type.</param>
        /// <returns>The product type matching the letter.</returns>
        public static ProductType FromName(string productTypeLetter)
        {
            // Lookup is exact and case-sensitive; an unknown letter throws KeyNotFoundException
            // and null throws ArgumentNullException, unlike SupportPlanType.FromName.
            return _productTypes[productTypeLetter];
        }

        /// <summary>
        /// String form of the product name
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the letter, not Name.
            return _productTypeLetter;
        }

        private static ProductType BuildProductType(string productTypeLetter, string productTypeName)
        {
            ProductType productType = new ProductType(productTypeLetter, productTypeName);
            // A duplicate letter would throw inside the type initializer, making the whole type
            // unusable.
            _productTypes.Add(productTypeLetter, productType);

            return productType;
        }

        private ProductType(string productTypeLetter, string productTypeName)
        {
            _productTypeLetter = productTypeLetter;
            _productTypeName = productTypeName;
        }
    }
}
