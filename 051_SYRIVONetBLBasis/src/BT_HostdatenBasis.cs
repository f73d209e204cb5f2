/*
 * Base class for host data records. FuelleByteArray uses reflection to call every public Schreibe
 * method of the concrete type, skipping the generic writer helpers named in its filter.
 */
using System;
using System.Linq;
using System.Reflection;

namespace SYRIVO.Net.BL.Basis
{
    public abstract class BT_HostdatenBasis
    {
        public BT_HostdatenBasis() { }


        public virtual void FuelleByteArray()
        {
            MethodInfo[] infos = this.GetType().GetMethods();
            foreach (var item in infos)
            {
                if (item.Name.Count() > 8 &&
                    item.Name.Substring(0, 8) == "Schreibe" &&
                    item.Name != "SchreibeString" &&
                    item.Name != "SchreibeStringmitPosition" &&
                    item.Name != "SchreibeNummer" &&
                    item.Name != "SchreibeWert" &&
                    item.Name != "SchreibeArray" &&
                    item.Name != "SchreibeArrayString")
                {
                    // Parameterless methods are called directly, and any other method gets the
                    // single argument 1. Call order follows GetMethods, whose order is not
                    // guaranteed.
                    if (item.GetParameters().Count() == 0)
                    {
                        item.Invoke(this, null);
                    }
                    else
                    {
                        item.Invoke(this, new object[] { 1 });
                    }
                }
            }
        }            
    }
}
