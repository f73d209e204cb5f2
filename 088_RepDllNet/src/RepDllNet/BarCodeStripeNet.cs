/*
 * Plain holder for one barcode stripe: its width and whether it is a gap.
 */
namespace RepDllNet {
	public class BarCodeStripeNet {
		public uint			width;
		public bool			isblank;

		public	BarCodeStripeNet(uint w, bool b) {
			width = w;
			isblank = b;

		}
	}
}
