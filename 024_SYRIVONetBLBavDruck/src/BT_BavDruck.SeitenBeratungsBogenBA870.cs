/*
 * Builds the print data for pages BA870_002 to BA870_007 of one form, and appends each page as one
 * BT_DruckInfo to m_variantenListe, so the order in which a caller invokes these methods sets the
 * order of the entries. Each method takes the first BT_Beratung in
 * base.Daten.ZusaetzlicheGeschaeftsvorgangDaten that is not a BT_BeratungArbeitgeber and fills
 * BeratungsDatum from LiefereBeratungsDatum. Pages 002 to 006 then fill one text field and two
 * extra lines from the single DurchführungswegArbeitnehmer reason of the recommendations. Page 007
 * fills checkboxes and a free-text field from BeratungBeendigungVersicherung instead. A missing
 * text value is sent as an empty field with FormularfeldBleiben and a fixed FeldBreite, not left
 * out.
 */
using System.Linq;

namespace SYRIVO.Net.BL.BavDruck
{
    ///<summary> Erbt von der BT_BavBasis, Bausteine betreffend das Thema der bAV.

///</summary>
	public partial class BT_BavDruck: SYRIVO.Net.BL.BavBasis.BT_BavBasis
	{
		/// <summary>
		/// Builds page BA870_002. Its one data-driven field is BedarfDVSonst, and the layout of
		/// this method is repeated by the next four methods.
		/// </summary>
		private void SeiteBeratungsBogenBA870_002()
		{
SYRIVO.Net.DM.Druck.BT_DruckInfo iUrVariante;
System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> iVariantenListe;
iUrVariante=new SYRIVO.Net.DM.Druck.BT_DruckInfo("BA870_002");
// VariantenNrInReport rises by 100 per page, so it is the page suffix times 100: 002 gives 200 and
// 007 gives 700.
iUrVariante.VariantenNrInReport=200;
iUrVariante.BausteinAufNeuerSeite=true;
iVariantenListe= new System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung  xBeratung;
// OfType keeps BT_Beratung and its subtypes, and the predicate then rejects the
// BT_BeratungArbeitgeber subtype. The result is the first other advice object in list order, or
// null when there is none. A null xBeratung is still passed to LiefereBeratungsDatum below.
xBeratung=System.Linq.Enumerable.FirstOrDefault(base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung>(), x => { return x != null && !(x is SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeber);});
// LiefereBeratungsDatum is called once for this test and again for the value. A whitespace-only
// date counts as missing and gives an empty field of width 1070, which is narrower than the 1090
// of the other text fields.
if (string.IsNullOrWhiteSpace(LiefereBeratungsDatum(xBeratung)))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum","")
{FormularfeldBleiben=true,FeldBreite=1070});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum",LiefereBeratungsDatum(xBeratung)));
}
// When no advice object is found, empfehlungen is null and the empty-field branch below is taken.
// The Where is lazy, so Count() and FirstOrDefault() each run it again and call
// GetGrundBavAusEmpfehlung again.
var empfehlungen=xBeratung==null?null:xBeratung.Empfehlung.Where(_p=>_p.GetGrundBavAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundBav.DurchführungswegArbeitnehmer)!=null);
// Text is printed only when exactly one recommendation has such a reason. For example, zero
// matches or two matches both lead to an empty fillable BedarfDVSonst field.
if (empfehlungen!=null && empfehlungen.Count()==1)
{
// The Where filter already required a non-null reason for this element, so grund.Beschreibung is
// read without a further null check.
var grund=empfehlungen.FirstOrDefault().GetGrundBavAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundBav.DurchführungswegArbeitnehmer);
// A reason whose Beschreibung is empty or whitespace is treated the same as having no reason.
if (string.IsNullOrWhiteSpace(grund.Beschreibung))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfDVSonst","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfDVSonst",grund.Beschreibung));
}
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfDVSonst","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
// The two extra lines are sent empty and fillable in every case, whatever the data.
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfDVSonst2","")
{FormularfeldBleiben=true,FeldBreite=1090});
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfDVSonst3","")
{FormularfeldBleiben=true,FeldBreite=1090});
// The variable list is attached only after all fields are added. Adding the page to
// m_variantenListe queues it for the report.
iUrVariante.VariablenListe=iVariantenListe;
m_variantenListe.Add(iUrVariante);
}

		/// <summary>
		/// Builds page BA870_003 with VariantenNrInReport 300. It keeps the same selection rules as
		/// BA870_002, but its field names use the prefix BedarfPKSonst.
		/// </summary>
		private void SeiteBeratungsBogenBA870_003()
		{
SYRIVO.Net.DM.Druck.BT_DruckInfo iUrVariante;
System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> iVariantenListe;
iUrVariante=new SYRIVO.Net.DM.Druck.BT_DruckInfo("BA870_003");
iUrVariante.VariantenNrInReport=300;
iUrVariante.BausteinAufNeuerSeite=true;
iVariantenListe= new System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung  xBeratung;
xBeratung=System.Linq.Enumerable.FirstOrDefault(base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung>(), x => { return x != null && !(x is SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeber);});
if (string.IsNullOrWhiteSpace(LiefereBeratungsDatum(xBeratung)))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum","")
{FormularfeldBleiben=true,FeldBreite=1070});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum",LiefereBeratungsDatum(xBeratung)));
}
// The recommendation filter uses the same DurchführungswegArbeitnehmer reason as page 002, so
// BedarfPKSonst gets the same text as BedarfDVSonst.
var empfehlungen=xBeratung==null?null:xBeratung.Empfehlung.Where(_p=>_p.GetGrundBavAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundBav.DurchführungswegArbeitnehmer)!=null);
if (empfehlungen!=null && empfehlungen.Count()==1)
{
var grund=empfehlungen.FirstOrDefault().GetGrundBavAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundBav.DurchführungswegArbeitnehmer);
if (string.IsNullOrWhiteSpace(grund.Beschreibung))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPKSonst","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPKSonst",grund.Beschreibung));
}
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPKSonst","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
// The extra lines BedarfPKSonst2 and BedarfPKSonst3 are always empty and fillable.
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPKSonst2","")
{FormularfeldBleiben=true,FeldBreite=1090});
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPKSonst3","")
{FormularfeldBleiben=true,FeldBreite=1090});
iUrVariante.VariablenListe=iVariantenListe;
m_variantenListe.Add(iUrVariante);
}

		/// <summary>
		/// Builds page BA870_004 with VariantenNrInReport 400. It keeps the BA870_002 rules, and
		/// its field prefix is BedarfUKSonst.
		/// </summary>
		private void SeiteBeratungsBogenBA870_004()
		{
SYRIVO.Net.DM.Druck.BT_DruckInfo iUrVariante;
System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> iVariantenListe;
iUrVariante=new SYRIVO.Net.DM.Druck.BT_DruckInfo("BA870_004");
iUrVariante.VariantenNrInReport=400;
iUrVariante.BausteinAufNeuerSeite=true;
iVariantenListe= new System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung  xBeratung;
xBeratung=System.Linq.Enumerable.FirstOrDefault(base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung>(), x => { return x != null && !(x is SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeber);});
if (string.IsNullOrWhiteSpace(LiefereBeratungsDatum(xBeratung)))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum","")
{FormularfeldBleiben=true,FeldBreite=1070});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum",LiefereBeratungsDatum(xBeratung)));
}
var empfehlungen=xBeratung==null?null:xBeratung.Empfehlung.Where(_p=>_p.GetGrundBavAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundBav.DurchführungswegArbeitnehmer)!=null);
// As on the earlier pages, only exactly one matching recommendation yields printed text. Zero
// matches, several matches or a missing advice object all give an empty field.
if (empfehlungen!=null && empfehlungen.Count()==1)
{
var grund=empfehlungen.FirstOrDefault().GetGrundBavAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundBav.DurchführungswegArbeitnehmer);
if (string.IsNullOrWhiteSpace(grund.Beschreibung))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfUKSonst","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfUKSonst",grund.Beschreibung));
}
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfUKSonst","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
// The extra lines BedarfUKSonst2 and BedarfUKSonst3 are never filled from data.
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfUKSonst2","")
{FormularfeldBleiben=true,FeldBreite=1090});
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfUKSonst3","")
{FormularfeldBleiben=true,FeldBreite=1090});
iUrVariante.VariablenListe=iVariantenListe;
m_variantenListe.Add(iUrVariante);
}

		/// <summary>
		/// Builds page BA870_005 with VariantenNrInReport 500. It keeps the BA870_002 rules, and
		/// its field prefix is BedarfPZSonst.
		/// </summary>
		private void SeiteBeratungsBogenBA870_005()
		{
SYRIVO.Net.DM.Druck.BT_DruckInfo iUrVariante;
System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> iVariantenListe;
iUrVariante=new SYRIVO.Net.DM.Druck.BT_DruckInfo("BA870_005");
iUrVariante.VariantenNrInReport=500;
iUrVariante.BausteinAufNeuerSeite=true;
iVariantenListe= new System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung  xBeratung;
xBeratung=System.Linq.Enumerable.FirstOrDefault(base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung>(), x => { return x != null && !(x is SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeber);});
if (string.IsNullOrWhiteSpace(LiefereBeratungsDatum(xBeratung)))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum","")
{FormularfeldBleiben=true,FeldBreite=1070});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum",LiefereBeratungsDatum(xBeratung)));
}
var empfehlungen=xBeratung==null?null:xBeratung.Empfehlung.Where(_p=>_p.GetGrundBavAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundBav.DurchführungswegArbeitnehmer)!=null);
if (empfehlungen!=null && empfehlungen.Count()==1)
{
var grund=empfehlungen.FirstOrDefault().GetGrundBavAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundBav.DurchführungswegArbeitnehmer);
// Whitespace in Beschreibung falls back to the empty fillable field of width 1090.
if (string.IsNullOrWhiteSpace(grund.Beschreibung))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPZSonst","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPZSonst",grund.Beschreibung));
}
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPZSonst","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
// BedarfPZSonst2 and BedarfPZSonst3 are always added empty.
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPZSonst2","")
{FormularfeldBleiben=true,FeldBreite=1090});
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPZSonst3","")
{FormularfeldBleiben=true,FeldBreite=1090});
iUrVariante.VariablenListe=iVariantenListe;
m_variantenListe.Add(iUrVariante);
}

		/// <summary>
		/// Builds page BA870_006 with VariantenNrInReport 600. It keeps the BA870_002 rules, and
		/// its field prefix is BedarfPFSonst.
		/// </summary>
		private void SeiteBeratungsBogenBA870_006()
		{
SYRIVO.Net.DM.Druck.BT_DruckInfo iUrVariante;
System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> iVariantenListe;
iUrVariante=new SYRIVO.Net.DM.Druck.BT_DruckInfo("BA870_006");
iUrVariante.VariantenNrInReport=600;
iUrVariante.BausteinAufNeuerSeite=true;
iVariantenListe= new System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung  xBeratung;
xBeratung=System.Linq.Enumerable.FirstOrDefault(base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung>(), x => { return x != null && !(x is SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeber);});
if (string.IsNullOrWhiteSpace(LiefereBeratungsDatum(xBeratung)))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum","")
{FormularfeldBleiben=true,FeldBreite=1070});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum",LiefereBeratungsDatum(xBeratung)));
}
var empfehlungen=xBeratung==null?null:xBeratung.Empfehlung.Where(_p=>_p.GetGrundBavAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundBav.DurchführungswegArbeitnehmer)!=null);
if (empfehlungen!=null && empfehlungen.Count()==1)
{
var grund=empfehlungen.FirstOrDefault().GetGrundBavAusEmpfehlung(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_GrundBav.DurchführungswegArbeitnehmer);
// An empty description produces the same output as the no-match branch below.
if (string.IsNullOrWhiteSpace(grund.Beschreibung))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPFSonst","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPFSonst",grund.Beschreibung));
}
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPFSonst","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
// BedarfPFSonst2 and BedarfPFSonst3 are always added empty.
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPFSonst2","")
{FormularfeldBleiben=true,FeldBreite=1090});
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BedarfPFSonst3","")
{FormularfeldBleiben=true,FeldBreite=1090});
iUrVariante.VariablenListe=iVariantenListe;
m_variantenListe.Add(iUrVariante);
}

		/// <summary>
		/// Builds page BA870_007. After the advice date, it prints the
		/// BeratungBeendigungVersicherung data as eight checkboxes plus one free-text field with
		/// two empty follow-up lines.
		/// </summary>
		private void SeiteBeratungsBogenBA870_007()
		{
SYRIVO.Net.DM.Druck.BT_DruckInfo iUrVariante;
System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> iVariantenListe;
iUrVariante=new SYRIVO.Net.DM.Druck.BT_DruckInfo("BA870_007");
iUrVariante.VariantenNrInReport=700;
iUrVariante.BausteinAufNeuerSeite=true;
iVariantenListe= new System.Collections.Generic.List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung  xBeratung;
xBeratung=System.Linq.Enumerable.FirstOrDefault(base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Beratung>(), x => { return x != null && !(x is SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeber);});
if (string.IsNullOrWhiteSpace(LiefereBeratungsDatum(xBeratung)))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum","")
{FormularfeldBleiben=true,FeldBreite=1070});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BeratungsDatum",LiefereBeratungsDatum(xBeratung)));
}
// When either the advice object or its BeratungBeendigungVersicherung is missing, no checkbox
// entry is added and only the empty InfoNeuabschluss field is sent.
if (xBeratung!=null && xBeratung.BeratungBeendigungVersicherung!=null)
{
var info=xBeratung.BeratungBeendigungVersicherung;
// Each flag adds its checkbox entry, with value 1 and Checkbox set, only when it compares equal to
// true. Other flags add no entry at all. For example, if only NeueAbschlusskosten and Stornokosten
// are true, the list gets KInfoNeuabschlussAbschluss and KInfoNeuabschlussStorno and no other
// checkbox names.
if (info.NeueAbschlusskosten==true)
{iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KInfoNeuabschlussAbschluss",1)
{Checkbox=true});}
if (info.NeueProvisionskosten==true)
{iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KInfoNeuabschlussProvision",1)
{Checkbox=true});}
if (info.Stornokosten==true)
{iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KInfoNeuabschlussStorno",1)
{Checkbox=true});}
if (info.VerlustHoherGarantieverzinsung==true)
{iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KInfoNeuabschlussVerlust",1)
{Checkbox=true});}
if (info.WegfallVersicherterRisiken==true)
{iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KInfoNeuabschlussWegfall",1)
{Checkbox=true});}
if (info.NeueGesundheitspruefung==true)
{iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KInfoNeuabschlussNeueGP",1)
{Checkbox=true});}
if (info.HoehererBeitrag==true)
{iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KInfoNeuabschlussBeitrag",1)
{Checkbox=true});}
if (info.SteuerlicheAuswirkung==true)
{iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KInfoNeuabschlussSteuer",1)
{Checkbox=true});}

// The free text goes into InfoNeuabschluss as a whole. Empty or whitespace text gives an empty
// fillable field of width 1090 instead.
if (string.IsNullOrWhiteSpace(info.NachteilFreieEingabe))
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("InfoNeuabschluss","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
else
{
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("InfoNeuabschluss",info.NachteilFreieEingabe));
}
}
else
{
// This fallback matches the empty-text case, so the page always carries exactly one
// InfoNeuabschluss entry.
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("InfoNeuabschluss","")
{FormularfeldBleiben=true,FeldBreite=1090});
}
// InfoNeuabschluss2 and InfoNeuabschluss3 are always added empty and fillable, after any checkbox
// entries.
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("InfoNeuabschluss2","")
{FormularfeldBleiben=true,FeldBreite=1090});
iVariantenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("InfoNeuabschluss3","")
{FormularfeldBleiben=true,FeldBreite=1090});
iUrVariante.VariablenListe=iVariantenListe;
m_variantenListe.Add(iUrVariante);
}
	}
}
