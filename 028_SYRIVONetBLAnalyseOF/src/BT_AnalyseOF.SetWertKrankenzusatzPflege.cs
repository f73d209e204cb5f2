/*
 * Writes one entry-field value onto the BT_PkvVertrag contract held in the analysis parameters,
 * choosing the target by the field's key. Yes/no fields switch a BT_ST_KVZusatzProduktattribut on
 * or off. Most amount, bed and week fields are written only if their matching attribute is already
 * set, so the yes/no field must be applied before its dependent field or the value is dropped. The
 * care amounts, the BAHR flag, the tariff text and the Bkv flag are written without such a check,
 * and unknown keys change nothing.
 */
namespace SYRIVO.Net.BL.AnalyseOF
{
    using System;
    using SYRIVO.Net.BL.Versorgungsanalyse;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.CytaVio;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.DM.Schnittstelle;

    /// <summary>
    /// Klasse "AnalyseOF"
    /// </summary>
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Sets the value of an entry field on a health supplement or care contract.
        /// </summary>
        /// <param name="efi">The entry field.</param>
        /// <param name="parameterliste">The analysis parameters holding the contract.</param>
        public void SetWertKrankenzusatzPflegeVertrag(BT_ErfassungsfeldInfo efi, BT_Analyseparameter parameterliste)
        {
            // The cast yields null for any other contract type, and the method then returns
            // without touching anything.
            BT_PkvVertrag kv = parameterliste.Vertrag as BT_PkvVertrag;
            if (kv == null) return;
            switch (efi.Schluessel)
            {
                case "VtrgZalrorixErgaenzungJN":
                    {
                        // A null from WertBool means no yes/no was given, so the attribute keeps
                        // its current state; only a concrete true or false is written.
                        Boolean? wert = efi.WertBool();
                        if (wert != null && kv != null) kv.SetKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.VollstaendigenZALRORIXSchutzErhalten, wert.Value);
                        break;
                    }
                case "VtrgZahnersatzJN":
                    {
                        Boolean? wert = efi.WertBool();
                        if (wert != null && kv != null) kv.SetKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Zahnersatz, wert.Value);
                        break;
                    }
                case "VtrgStationaerJN":
                    {
                        Boolean? wert = efi.WertBool();
                        if (wert != null && kv != null) kv.SetKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.StationametrHeilbehandlung, wert.Value);
                        break;
                    }
                case "VtrgStationaerAnzahlBetten":
                    {
                        // The bed-count text is only passed to BT_StationaerInfo.FuelleBipro while
                        // the StationametrHeilbehandlung attribute is set; with the attribute off
                        // the input is ignored.
                        if (kv != null && kv.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.StationametrHeilbehandlung)) BT_StationaerInfo.FuelleBipro(efi.WertText(), kv);
                    }
                    break;
                case "VtrgVorsorgeJN":
                    {
                        Boolean? wert = efi.WertBool();
                        if (wert != null && kv != null) kv.SetKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.vorsorge, wert.Value);
                        break;
                    }
                case "VtrgKrankenhausTagegeldJN":
                    {
                        Boolean? wert = efi.WertBool();
                        if (wert != null && kv != null) kv.SetKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.TagegeldKrankenhausHeilbehandlung, wert.Value);
                        break;
                    }
                case "VtrgKrankenhausTagegeldEur":
                    {
                        if (kv != null)
                        {
                            // Gated on the daily-hospital-allowance attribute, so
                            // "VtrgKrankenhausTagegeldJN" set to true must already have been
                            // applied, or this amount is lost.
                            if (kv.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.TagegeldKrankenhausHeilbehandlung))
                            {
                                kv.SetKrankenhausTagegeld(efi.WertDezimal());
                            }
                        }
                    }
                    break;
                case "VtrgPflegeTagEur":
                    {
                        // Unlike the hospital allowance, the care amounts need no attribute, and a
                        // null amount is passed on unchanged to the setter.
                        Decimal? wert = efi.WertDezimal();
                        if (kv != null) kv.SetPflegeTagegeld(wert);
                    }
                    break;
                case "VtrgPflegeMonatEur":
                    {
                        Decimal? wert = efi.WertDezimal();
                        if (kv != null) kv.SetPflegeMtl(wert);
                    }
                    break;
                case "VtrgPflegeBahr":
                    {
                        // The nullable result is assigned directly, so an empty field also
                        // overwrites StaatlicheFoerderung with null.
                        if (kv != null) kv.StaatlicheFoerderung = efi.WertBool();
                    }
                    break;
                case "VtrgKrankentagegeldAnJN":
                    {
                        Boolean? wert = efi.WertBool();
                        if (wert != null) kv.SetKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Krankentagegeld, wert.Value);
                        break;
                    }
                case "VtrgKrankentagegeldANEur":
                    // The employee daily allowance amount is stored only while the Krankentagegeld
                    // attribute is on, which "VtrgKrankentagegeldAnJN" controls.
                    if (kv.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Krankentagegeld))
                    {
                        kv.SetANTagegeld(efi.WertDezimal());
                    }
                    break;
                case "VtrgKrankentagegeldAb":
                    if (kv.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Krankentagegeld))
                    {
                        // The starting week may be null and is handed over as is, tied to the
                        // Krankentagegeld attribute.
                        Int32? wochenBeginn = efi.WertZahl();
                        kv.SetTagegeldAbWoche(BT_ST_KVZusatzProduktattribut.Krankentagegeld, wochenBeginn);
                    }
                    break;
                case "VtrgKrankenAuslandJN":
                    {
                        Boolean? wert = efi.WertBool();
                        if (wert != null) kv.SetKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.KrankenKasseneigen, wert.Value);
                        break;
                    }
                case "VtrgTarif":
                    {
                        // Whatever WertText returns becomes the contract's Bezeichnung, replacing
                        // the previous text.
                        kv.Bezeichnung = efi.WertText();
                        break;
                    }
                case "Bkv":
                    // Assigned as a nullable, so an empty field sets IstBkv to null rather than
                    // leaving it unchanged.
                    kv.IstBkv = efi.WertBool();
                    break;
                // Keys not listed here belong to other fields and leave the contract unchanged.
                default:
                    break;
            }
        }
    }
}
