// Stand-in for the billing service: every product answers unpaid. Only a test's own call to
// SetReceiptForTest gives a receipt.
using System.Collections.Generic;
using soltaLix;

public class MnProduct : Singleton<MnProduct> {

	public class Product {
		public bool hasReceipt { get; private set; }
		public void SetReceiptForTest() { hasReceipt = true; }
	}

	public bool		isInit	=	true;

	Dictionary<string, Product>	products	=	new Dictionary<string, Product>();

	public Product GetProduct(string id) {
		Product product;
		if (!products.TryGetValue(id, out product)) {
			product = new Product();
			products[id] = product;
		}
		return product;
	}

}
