namespace SYRIVO.Net.DM.Bipro.Partner
{
    /// <summary>
    /// Basistyp eines Partners (BT_Person oder BT_JuristischePerson).
    /// </summary>
    public enum BT_ST_Basistyp
    {
        Person,
        JuristischePerson
    }
}
