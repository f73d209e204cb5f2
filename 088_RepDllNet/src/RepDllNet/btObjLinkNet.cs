/*
 * Ties a btBereichNet to an offset given as a zPointNet and a mode number, and exposes these
 * through internal getters.
 */
using static RepDllNet.btRepStdNet;


namespace RepDllNet
{
	public  class btObjLinkNet
	{
		 private btBereichNet obj;
		 private btRepStdNet.zPointNet abstand;
		 private uint id;
		private uint pos;

		public btObjLinkNet(btBereichNet Obj,btRepStdNet.zPointNet Abstand,uint Mode)
		{
			obj = Obj;
			abstand = Abstand;
			// The Mode argument is what Pos() later returns.
			pos = Mode;
		}
		internal btBereichNet LinkedObj()
		{
			return obj;
		}

		 internal btRepStdNet.zPointNet Abstand()
		{
			return abstand;
		}

		 internal uint Pos()
		{
			return pos;
		}
	}
}
