/*
 * Gives HSN/TSN pairs value equality for dictionary use. Two keys match when both strings are
 * ordinally equal or both null. The hash is hash(HSN) * 31 + hash(TSN).
 */
namespace BusinesslogikDAO.TestdatenZugriff
{
    class FahrzeugdatenKey
    {
        public string HSN { get; set; }
        public string TSN { get; set; }

        public override int GetHashCode()
        {
            return (HSN?.GetHashCode() ?? 0) * 31 + (TSN?.GetHashCode() ?? 0);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is FahrzeugdatenKey))
                return false;

            FahrzeugdatenKey a1 = (FahrzeugdatenKey)obj;
            return this.HSN == a1.HSN && this.TSN == a1.TSN;            
        }
    }
}
