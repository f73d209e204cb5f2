namespace SYRIVO.Net.DM.Bipro.Partner
{
    /// <summary>
    /// Art der Telefonverbindung eines Partners; der Wert ist der Index für BT_Partner.GetTelefonverbindung
    /// (die erste bzw. zweite hinterlegte Telefonnummer).
    /// </summary>
    public enum BT_ST_Kommunikationsart
    {
        Telefon = 0,
        Mobil = 1
    }
}
