/*
 * Filters a questionnaire tree of sections, complex questions and simple questions down to the
 * elements whose conditions hold for the current answers. It also offers helpers that search the
 * tree, flag entry fields that affect other conditions, build an entry field for a yes/no question
 * and clear answers. Filtering first collects each simple question with a non-null technical ID
 * into a dictionary keyed by that ID, and every recursive check reads this shared lookup to
 * resolve the left operand of a dependency. A dependency holds only while the question it points
 * to is itself shown, so visibility chains through conditions. Text, Element and FachlicheID are
 * read by reflection, so element types without those properties are passed over in the checks that
 * use them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.BL.Basis { 
 public static class BT_Risikofragen { 
 /// <summary>
 /// Depth-first search in which each element is tested before its Element children, and a child
 /// list is searched fully before the next sibling, so the first match in document order wins. A
 /// match needs a string Text property equal to text (ordinal, case-sensitive) and type T. Children
 /// are reached only through a property named Element of type BT_List&lt;BT_Element&gt;. Returns
 /// default(T), which is null, when nothing matches.
 /// </summary>
 public static T FindeElement<T>(this BT_List<BT_Element> elemente, string text) { 
 // IsSubclassOf is false for BT_Element itself, so T must be a strict subtype and asking for
 // BT_Element throws here.
 if (!typeof(T).IsSubclassOf(typeof(BT_Element))) { 
 throw new ArgumentException("Es werden nur Typen unterstützt, die BT_Element implementieren."); 
} 
 if (String.IsNullOrWhiteSpace(text)) { 
 throw new ArgumentNullException("text"); 
} 
 foreach (BT_Element element in elemente) { 
 // Passing the return type makes GetProperty find Text only when it is declared as string;
 // otherwise the element goes straight to the child check.
 PropertyInfo text_erfassung = element.GetType().GetProperty("Text", typeof(string)); 
 if (text_erfassung != null && text.Equals(text_erfassung.GetValue(element, null)) && element is T) { 
 return (T)(object)element; 
} 
 PropertyInfo element_erfassung = element.GetType().GetProperty("Element", typeof(BT_List<BT_Element>)); 
 if (element_erfassung != null) { 
 BT_List<BT_Element> treffer = element_erfassung.GetValue(element, null) as BT_List<BT_Element>; 
 if (treffer != null) { 
 // A null result means no match in that child list, so the loop moves on to the next sibling
 // instead of returning.
 T gefunden = FindeElement<T>(treffer, text); 
 if (gefunden != null) { 
 return gefunden; 
}} 
} 
} 
 return default(T); 
} 
 /// <summary>
 /// The header fields and both entry field info references are shared with the source rather than
 /// copied; only the Element list is rebuilt by the list filter.
 /// </summary>
 public static BT_Fragenkomplex Filtern(this BT_Fragenkomplex fragenkomplex, ICollection<string> entferneFachlicheIDs=null) { 
 BT_Fragenkomplex result = new BT_Fragenkomplex {  Bezeichnung=fragenkomplex.Bezeichnung }; 
 result.ErfassungsfeldInfo = fragenkomplex.ErfassungsfeldInfo; 
 result.FeldbezogeneErfassungsfeldInfos = fragenkomplex.FeldbezogeneErfassungsfeldInfos; 
 result.Element = Filtern(fragenkomplex.Element, entferneFachlicheIDs); 
 return result; 
} 
 /// <summary>
 /// The lookup is built from the full, unfiltered tree before any check, because a condition may
 /// refer to a question in another section or later in the order. Example: a question in section 2
 /// whose condition points at F1 in section 1 resolves only because F1 was collected here first.
 /// </summary>
 public static BT_List<BT_Element> Filtern(this BT_List<BT_Element> elemente, ICollection<string> entferneFachlicheIDs=null) { 
 BT_List<BT_Element> gefiltert = new BT_List<BT_Element>(); 
 var fragen = new Dictionary<string, BT_EinfacheFrage>(); 
 // Throws ArgumentException if two simple questions share a technical ID, since Dictionary.Add
 // rejects duplicate keys.
 elemente.FragenSuchen(fragen); 
 foreach (BT_Element einElement in elemente.PruefeElemente(fragen, entferneFachlicheIDs)) { 
 gefiltert.Add(einElement); 
} 
 return gefiltert; 
} 
 /// <summary>
 /// Returns the elements of one list that survive filtering, sorted by Ordnungsnummer. OrderBy is
 /// stable, so elements with equal numbers keep their input order. Sections recurse back into this
 /// method through PruefeElement, and the removal set travels along to every nested section list.
 /// </summary>
 private static BT_List<BT_Element> PruefeElemente(this IEnumerable<BT_Element> elemente, IDictionary<string, BT_EinfacheFrage> fragen, ICollection<string> entferneFachlicheIDs=null) { 
 if (elemente==null) { 
 throw new ArgumentNullException("elemente"); 
} 
 if (fragen==null) { 
 throw new ArgumentNullException("fragen"); 
} 
 BT_List<BT_Element> result = new BT_List<BT_Element>(); 
 foreach (BT_Element einElement in elemente.OrderBy((element) => element.Ordnungsnummer)) { 
 // Removal only applies when the set is non-empty and the element has a string FachlicheID
 // property; a removed element is skipped with all its children. It still sits in the question
 // lookup, so conditions that refer to it are evaluated against its answer.
 if (entferneFachlicheIDs != null && entferneFachlicheIDs.Count > 0) { 
 PropertyInfo erfassung = einElement.GetType().GetProperty("FachlicheID", typeof(string)); 
 if (erfassung != null && entferneFachlicheIDs.Contains((string)erfassung.GetValue(einElement, null))) { 
 continue; 
} 
} 
 // A null result means the element is hidden or left empty, so it is not added.
 BT_Element mitPruefung = einElement.PruefeElement(fragen, entferneFachlicheIDs); 
 if (mitPruefung != null) { 
 result.Add(mitPruefung); 
} 
} 
 return result; 
} 
 /// <summary>
 /// Dispatches on the element kind. Any type other than a question or a section throws
 /// NotImplementedException, which ends the whole filter run.
 /// </summary>
 private static BT_Element PruefeElement(this BT_Element element, IDictionary<string, BT_EinfacheFrage> fragen, ICollection<string> entferneFachlicheIDs=null) { 
 if (element==null) { 
 throw new ArgumentNullException("element"); 
} 
 if (fragen==null) { 
 throw new ArgumentNullException("fragen"); 
} 
 if (element is BT_Frage) { 
 return ((BT_Frage)element).PruefeFrage(fragen); 
} else if (element is BT_Gliederungspunkt) { 
 return ((BT_Gliederungspunkt)element).PruefeGliederungspunkt(fragen, entferneFachlicheIDs); 
} 
 throw new NotImplementedException(String.Format("{0} noch nicht unterstützt", element.GetType().Name)); 
} 
 /// <summary>
 /// Returns the question when shown, a reduced copy for a complex question, or null when hidden.
 /// Besides the filter, BedingungPruefen calls it to decide whether the question a dependency
 /// points to is itself shown.
 /// </summary>
 private static BT_Frage PruefeFrage(this BT_Frage frage, IDictionary<string, BT_EinfacheFrage> fragen) { 
 if (frage==null) { 
 throw new ArgumentNullException("frage"); 
} 
 if (fragen==null) { 
 throw new ArgumentNullException("fragen"); 
} 
 // Because && binds tighter than ||, this reads: no condition, or (not a self-referencing simple
 // question and the condition holds). A simple question whose condition names its own technical ID
 // is hidden, and short-circuiting skips BedingungPruefen, which would otherwise call back into
 // this method for the same question. Example: F1 with condition F1 = ja is dropped unevaluated.
 if (frage.Bedingung == null || (!(frage is BT_EinfacheFrage) || ((BT_EinfacheFrage)frage).IstSelbstReferenziert() == false) && frage.Bedingung.BedingungPruefen(fragen)) { 
 if (frage is BT_EinfacheFrage) { 
 return frage; 
} else if (frage is BT_KomplexeFrage) { 
 BT_KomplexeFrage komplex = (BT_KomplexeFrage)frage; 
 // A new complex question is built so inner questions can be left out without touching the source
 // list; the listed fields are carried over and EinfacheFrage starts empty.
 BT_KomplexeFrage komplexNeu = new BT_KomplexeFrage {  Erweiterung=frage.Erweiterung, Anzeigenummer=frage.Anzeigenummer, Bedingung=frage.Bedingung, EinfacheFrage=new BT_List<BT_EinfacheFrage>(), Erlaeuterung= frage.Erlaeuterung, FachlicheID=komplex.FachlicheID, Ordnungsnummer=komplex.Ordnungsnummer, Text=komplex.Text, InstanzID=komplex.InstanzID }; 
 komplexNeu.ErfassungsfeldInfo = frage.ErfassungsfeldInfo; 
 komplexNeu.FeldbezogeneErfassungsfeldInfos = frage.FeldbezogeneErfassungsfeldInfos; 
 // Inner questions are filtered by their own conditions only; they are not checked for
 // self-reference, and the complex question is returned even when none of them remain.
 foreach (BT_EinfacheFrage einfacheFrage in komplex.EinfacheFrage) { 
 if (einfacheFrage.Bedingung == null || einfacheFrage.Bedingung.BedingungPruefen(fragen)) { 
 komplexNeu.EinfacheFrage.Add(einfacheFrage); 
}} 
 return komplexNeu; 
}} 
 // Reached when the condition fails, and also when a shown question is neither a simple nor a
 // complex question.
 return null; 
} 
 private static BT_Gliederungspunkt PruefeGliederungspunkt(this BT_Gliederungspunkt gliederungspunkt, IDictionary<string, BT_EinfacheFrage> fragen, ICollection<string> entferneFachlicheIDs=null) { 
 if (gliederungspunkt==null) { 
 throw new ArgumentNullException("gliederungspunkt"); 
} 
 if (fragen==null) { 
 throw new ArgumentNullException("fragen"); 
} 
 // The section is returned as a clone whose Element list is replaced by the filtered children.
 BT_Gliederungspunkt result = gliederungspunkt.Clone() as BT_Gliederungspunkt; 
 // If Clone does not yield a section, it is dropped like a hidden element.
 if (result == null) { 
 return null; 
} 
 result.Element = gliederungspunkt.Element.PruefeElemente(fragen, entferneFachlicheIDs); 
 // An empty section is dropped; its parent then has one child fewer, so a section holding only
 // empty sections disappears too.
 if (result.Element.Count == 0) { 
 return null; 
} 
 return result; 
} 
 /// <summary>
 /// Walks the same shape as the filter: simple questions at any level, inner questions of complex
 /// questions, and section children. Only a null technical ID is left out; an empty string ID is
 /// still added.
 /// </summary>
 private static void FragenSuchen(this IEnumerable<BT_Element> elemente, IDictionary<string, BT_EinfacheFrage> fragen) { 
 foreach (BT_Element elem in elemente) { 
 if (elem is BT_EinfacheFrage) { 
 if (((BT_EinfacheFrage)elem).TechnischeID != null) { 
 fragen.Add(((BT_EinfacheFrage)elem).TechnischeID, (BT_EinfacheFrage)elem); 
} 
 } else if (elem is BT_KomplexeFrage) { 
 foreach (BT_EinfacheFrage einfacheFrage in ((BT_KomplexeFrage)elem).EinfacheFrage) { 
 if (einfacheFrage.TechnischeID != null) { 
 fragen.Add(einfacheFrage.TechnischeID, einfacheFrage); 
} 
} 
 } else if (elem is BT_Gliederungspunkt) { 
 ((BT_Gliederungspunkt)elem).Element.FragenSuchen(fragen); 
}} 
} 
 /// <summary>
 /// A dependency is true only if its left-hand question is shown and its answer matches. Not
 /// negates; and needs all parts (true for an empty list); or needs any part (false for an empty
 /// list). Example: and(F1 = ja, not(F3 &gt; 5)) holds when F1 is shown and answered ja and F3 is
 /// hidden, unanswered or at most 5.
 /// </summary>
 private static bool BedingungPruefen(this BT_Bedingung bedingung, IDictionary<string, BT_EinfacheFrage> fragen) { 
 if (bedingung is BT_Abhaengigkeit) { 
 BT_Abhaengigkeit abhaengig = bedingung as BT_Abhaengigkeit; 
 // A left operand missing from the lookup stops the filter rather than counting as false.
 if (!fragen.ContainsKey(abhaengig.LinkerOperand)) { 
 throw new InvalidOperationException(String.Format("Linken Operanden {0} nicht im Fragenkomplex gefunden.", abhaengig.LinkerOperand)); 
} 
 // If the referenced question is hidden, any answer it still carries is ignored and the dependency
 // is false; this call recurses through that question's own condition.
 if (fragen[abhaengig.LinkerOperand].PruefeFrage(fragen) == null) { 
 return false; 
} 
 // A missing operator defaults to gleich.
 return fragen[abhaengig.LinkerOperand].AbhaengigkeitPruefen(abhaengig.Operator ?? BT_ST_Operator.gleich, abhaengig.RechterOperand); 
} else if (bedingung is BT_Nicht) { 
 return !((BT_Nicht)bedingung).Bedingung.BedingungPruefen(fragen); 
} else if (bedingung is BT_Und) { 
 return ((BT_Und)bedingung).Bedingung.All((bed) => bed.BedingungPruefen(fragen)); 
} else if (bedingung is BT_Oder) { 
 return ((BT_Oder)bedingung).Bedingung.Any((bed) => bed.BedingungPruefen(fragen)); 
} 
 throw new NotImplementedException(String.Format("Bedingungstyp {0} nicht unterstützt.", bedingung.GetType())); 
} 
 /// <summary>
 /// The right operand is cast to the answer type matching the question type, so a mismatched pair
 /// throws InvalidCastException. An unanswered question makes every comparison false, including
 /// ungleich: F1 unanswered with F1 != ja yields false.
 /// </summary>
 private static bool AbhaengigkeitPruefen(this BT_EinfacheFrage linkerOperand, BT_ST_Operator op, BT_Antwort rechterOperand) { 
 if (linkerOperand is BT_FrageJaNein) { 
 BT_FrageJaNein linkerOperandJaNein = (BT_FrageJaNein)linkerOperand; 
 BT_AntwortJaNein rechterOperandJaNein = (BT_AntwortJaNein)rechterOperand; 
 if (linkerOperandJaNein.AntwortJaNein == null) { 
 return false; 
} 
 // Yes/no answers support only gleich and ungleich; any other operator yields false below.
 switch (op) { 
 case BT_ST_Operator.gleich: 
 return linkerOperandJaNein.AntwortJaNein.Entscheidung == rechterOperandJaNein.Entscheidung; 
 case BT_ST_Operator.ungleich: 
 return linkerOperandJaNein.AntwortJaNein.Entscheidung != rechterOperandJaNein.Entscheidung; 
} 
 return false; 
} else if (linkerOperand is BT_FrageZahl) { 
 BT_FrageZahl linkerOperandZahl = (BT_FrageZahl)linkerOperand; 
 BT_AntwortZahl rechterOperandZahl = (BT_AntwortZahl)rechterOperand; 
 if (linkerOperandZahl.AntwortZahl == null) { 
 return false; 
} 
 // Numbers support all six comparison operators; an unknown operator yields false.
 switch (op) { 
 case BT_ST_Operator.gleich: 
 return linkerOperandZahl.AntwortZahl.Zahl == rechterOperandZahl.Zahl; 
 case BT_ST_Operator.ungleich: 
 return linkerOperandZahl.AntwortZahl.Zahl != rechterOperandZahl.Zahl; 
 case BT_ST_Operator.groesserals: 
 return linkerOperandZahl.AntwortZahl.Zahl > rechterOperandZahl.Zahl; 
 case BT_ST_Operator.groesserodergleich: 
 return linkerOperandZahl.AntwortZahl.Zahl >= rechterOperandZahl.Zahl; 
 case BT_ST_Operator.kleinerals: 
 return linkerOperandZahl.AntwortZahl.Zahl < rechterOperandZahl.Zahl; 
 case BT_ST_Operator.kleinerodergleich: 
 return linkerOperandZahl.AntwortZahl.Zahl <= rechterOperandZahl.Zahl; 
} 
 return false; 
} else if (linkerOperand is BT_FrageText) { 
 BT_FrageText linkerOperandText = (BT_FrageText)linkerOperand; 
 BT_AntwortText rechterOperandText = (BT_AntwortText)rechterOperand; 
 if (linkerOperandText.AntwortText == null) { 
 return false; 
} 
 // Free text uses string equality, which is ordinal and case-sensitive, so ja and Ja differ.
 switch (op) { 
 case BT_ST_Operator.gleich: 
 return linkerOperandText.AntwortText.Freitext == rechterOperandText.Freitext; 
 case BT_ST_Operator.ungleich: 
 return linkerOperandText.AntwortText.Freitext != rechterOperandText.Freitext; 
} 
 return false; 
} else if (linkerOperand is BT_FrageWerteliste) { 
 BT_FrageWerteliste linkerOperandWerteliste = (BT_FrageWerteliste)linkerOperand; 
 BT_AntwortWerteliste rechterOperandWerteliste = (BT_AntwortWerteliste)rechterOperand; 
 if (linkerOperandWerteliste.AntwortWerteliste == null) { 
 return false; 
} 
 // Value-list questions pass only while unanswered; an answered one throws and aborts the filter.
 throw new NotImplementedException("Werteliste-Vergleichsoperatoren noch nicht implementiert."); 
} 
 // Question types not matching one of the four checks above throw.
 throw new NotImplementedException(String.Format("Fragetyp {0} noch nicht unterstützt.", linkerOperand.GetType())); 
} 
 /// <summary>
 /// Sets the flag for this element, then recurses into section children and inner questions of
 /// complex questions so each nested field gets its own flag. Pass the whole tree as elemente,
 /// since HatElementAuswirkungen searches only the list it is given. An element without entry field
 /// info returns before the recursion, so its children are not updated either.
 /// </summary>
 public static void SetzeErfassungsfeldInfoUpdateNoetig(this BT_Element element, BT_List<BT_Element> elemente) { 
 if (element==null || elemente==null || element.ErfassungsfeldInfo==null) return; 
 // For a section or complex question the flag is true if any contained question affects a
 // condition.
 element.ErfassungsfeldInfo.UpdateNoetig = elemente.HatElementAuswirkungen(element); 
 if (element is BT_Gliederungspunkt) { 
 foreach(var innerElement in ((BT_Gliederungspunkt)element).Element) { 
 innerElement.SetzeErfassungsfeldInfoUpdateNoetig(elemente); 
} 
 } else if (element is BT_KomplexeFrage) { 
 foreach(var einfacheFrage in ((BT_KomplexeFrage)element).EinfacheFrage) { 
 einfacheFrage.SetzeErfassungsfeldInfoUpdateNoetig(elemente); 
} 
}} 
 /// <summary>
 /// Obsolete with error set to true, so any call fails to compile; it checks only top-level
 /// conditions and throws on sections.
 /// </summary>
 [Obsolete("Bitte die Methode HatElementAuswirkungen(), da diese Methode keine Rekursion und daher kein Gliederungspunkte unterstützt.", true)] 
 public static bool HatFrageAuswirkungen(this BT_Fragenkomplex fragenkomplex, BT_EinfacheFrage frage) { 
 if (frage==null) { 
 throw new ArgumentNullException("frage"); 
} 
 if (String.IsNullOrEmpty(frage.TechnischeID)) { 
 return false; 
} 
 foreach(var element in fragenkomplex.Element) { 
 if (element is BT_Frage) { 
 BT_Frage einfach = (BT_Frage)element; 
 if (einfach.Bedingung != null) { 
 if (einfach.Bedingung.IstFrageReferenziert(frage.TechnischeID)) { 
 return true; 
}} 
} else { 
 throw new NotImplementedException("Gliederungspunkte noch nicht unterstützt"); 
}} 
 return false; 
} 
 /// <summary>
 /// True if some condition anywhere in elemente names the question's technical ID as its left
 /// operand. Sections are searched recursively, and for a complex question both its own condition
 /// and its inner questions' conditions count. A section or complex question passed as element has
 /// effects if any contained question does. Example: F1 has effects if a question two sections deep
 /// has condition not(F1 = ja).
 /// </summary>
 public static bool HatElementAuswirkungen(this BT_List<BT_Element> elemente, BT_Element element) { 
 if (elemente==null) { 
 throw new ArgumentNullException("elemente"); 
} 
 if (element == null) { 
 throw new ArgumentNullException("element"); 
} 
 if (element is BT_EinfacheFrage) { 
 BT_EinfacheFrage frage = element as BT_EinfacheFrage; 
 // A question without technical ID cannot be referenced, so it never has effects.
 if (String.IsNullOrEmpty(frage.TechnischeID)) { 
 return false; 
} 
 foreach(BT_Element sigElement in elemente) { 
 if (sigElement is BT_Frage) { 
 // A complex question's own condition is checked first; its inner questions are searched only when
 // that condition does not name the question.
 if (((BT_Frage)sigElement).IstFrageReferenziert(frage.TechnischeID)) { 
 return true; 
} else if (sigElement is BT_KomplexeFrage) { 
 if (((BT_KomplexeFrage)sigElement).EinfacheFrage.HatElementAuswirkungen(element)) { 
 return true; 
}} 
} else if (sigElement is BT_Gliederungspunkt) { 
 if (((BT_Gliederungspunkt)sigElement).Element.HatElementAuswirkungen(element)) { 
 return true; 
}} else { 
 throw new NotImplementedException(String.Format("Der Elementtyp {0} wird noch nicht unterstützt.", sigElement.GetType())); 
}} 
 return false; 
} else if (element is BT_Gliederungspunkt) { 
 return ((BT_Gliederungspunkt)element).Element.Any((BT_Element gliederungspunktElement) => { 
 return elemente.HatElementAuswirkungen(gliederungspunktElement); 
}); 
} else if (element is BT_KomplexeFrage) { 
 return ((BT_KomplexeFrage)element).EinfacheFrage.Any((BT_EinfacheFrage einfacheFrage) => { 
 return elemente.HatElementAuswirkungen(einfacheFrage); 
}); 
} 
 throw new NotImplementedException(String.Format("Der Elementtyp {0} wird noch nicht unterstützt.", element.GetType())); 
} 
 /// <summary>
 /// Same test over a flat list of simple questions, such as the inner questions of a complex
 /// question; only their own conditions are checked, as they have no children.
 /// </summary>
 public static bool HatElementAuswirkungen(this BT_List<BT_EinfacheFrage> einfacheFragen, BT_Element element) { 
 if (einfacheFragen==null) { 
 throw new ArgumentNullException("einfacheFragen"); 
} 
 if (element == null) { 
 throw new ArgumentNullException("element"); 
} 
 if (element is BT_EinfacheFrage) { 
 if (String.IsNullOrEmpty(((BT_EinfacheFrage)element).TechnischeID)) { 
 return false; 
} 
 return einfacheFragen.Any((BT_EinfacheFrage frageInEinfacheFragen) => { 
 return frageInEinfacheFragen.IstFrageReferenziert(((BT_EinfacheFrage)element).TechnischeID); 
}); 
} else if (element is BT_Gliederungspunkt) { 
 return ((BT_Gliederungspunkt)element).Element.Any((BT_Element gliederungspunktElement) => { 
 return einfacheFragen.HatElementAuswirkungen(gliederungspunktElement); 
}); 
} else if (element is BT_KomplexeFrage) { 
 return ((BT_KomplexeFrage)element).EinfacheFrage.Any((BT_EinfacheFrage einfacheFrage) => { 
 return einfacheFragen.HatElementAuswirkungen(einfacheFrage); 
}); 
} 
 throw new NotImplementedException(String.Format("Der Elementtyp {0} wird noch nicht unterstützt.", element.GetType())); 
} 
 /// <summary>
 /// Only the left operand of a dependency names a question, so only that counts; not, and and or
 /// are searched recursively, and the ID comparison is ordinal.
 /// </summary>
 private static bool IstFrageReferenziert(this BT_Bedingung bedingung, string technischeFrageID) { 
 if (bedingung==null) { 
 throw new ArgumentNullException("bedingung"); 
} 
 // A blank ID throws rather than returning false, so callers check the ID first.
 if (String.IsNullOrWhiteSpace(technischeFrageID)) { 
 throw new ArgumentNullException("technischeFrageID"); 
} 
 if (bedingung is BT_Abhaengigkeit) { 
 return ((BT_Abhaengigkeit)bedingung).LinkerOperand == technischeFrageID; 
} else if (bedingung is BT_Und) { 
 return ((BT_Und)bedingung).Bedingung.Any((BT_Bedingung undBedingung) => { 
 return undBedingung.IstFrageReferenziert(technischeFrageID); 
}); 
} else if (bedingung is BT_Oder) { 
 return ((BT_Oder)bedingung).Bedingung.Any((BT_Bedingung oderBedingung) => { 
 return oderBedingung.IstFrageReferenziert(technischeFrageID); 
}); 
} else if (bedingung is BT_Nicht) { 
 return ((BT_Nicht)bedingung).Bedingung.IstFrageReferenziert(technischeFrageID); 
} 
 throw new NotImplementedException(String.Format("Der Bedingungstyp {0} wird noch nicht unterstützt.", bedingung.GetType())); 
} 
 /// <summary>
 /// For a complex question only its own condition is examined, not those of its inner questions.
 /// </summary>
 private static bool IstFrageReferenziert(this BT_Frage frage, string technischeFrageID) { 
 if (frage==null) { 
 throw new ArgumentNullException("frage"); 
} 
 if (String.IsNullOrWhiteSpace(technischeFrageID)) { 
 throw new ArgumentNullException("technischeFrageID"); 
} 
 return frage.Bedingung==null ? false : frage.Bedingung.IstFrageReferenziert(technischeFrageID); 
} 
 /// <summary>
 /// True when the condition refers to the question's own technical ID; with wirfAusnahme set, that
 /// case throws InvalidOperationException instead. A question without condition or with a blank ID
 /// is never self-referencing.
 /// </summary>
 private static bool IstSelbstReferenziert(this BT_EinfacheFrage frage, bool wirfAusnahme=false) { 
 if (frage == null) { 
 throw new ArgumentNullException("frage"); 
} 
 if (frage.Bedingung==null || String.IsNullOrWhiteSpace(frage.TechnischeID)) { 
 return false; 
} 
 if (frage.Bedingung.IstFrageReferenziert(frage.TechnischeID)) { 
 if (wirfAusnahme) { 
 throw new InvalidOperationException(String.Format("Die Frage mit der technischen ID {0} enthält eine Bedingung mit Referenz auf sich selbst.", frage.TechnischeID)); 
} 
 return true; 
} 
 return false; 
} 
 /// <summary>
 /// Builds an entry field holding the current answer as value and the question text as display
 /// text; only yes/no questions are supported, others throw.
 /// </summary>
 public static BT_ErfassungsfeldInfo FeldFuerFrageAntwort(BT_EinfacheFrage frage) { 
 BT_ErfassungsfeldInfo result; 
 if (frage is BT_FrageJaNein) { 
 result = ((BT_FrageJaNein)frage).FeldFuerFrageAntwort(); 
} else { 
 throw new NotImplementedException(String.Format("Der Fragetyp {0} wird noch nicht unterstützt.", frage.GetType())); 
} 
 result.AnzeigeText = frage.Text; 
 return result; 
} 
 /// <summary>
 /// The value is set only when an answer exists; otherwise the field keeps its initial value.
 /// </summary>
 private static BT_ErfassungsfeldInfo FeldFuerFrageAntwort(this BT_FrageJaNein frage) { 
 BT_ErfassungsfeldInfo<bool?> ergebnis = new BT_ErfassungsfeldInfo<bool?>(); 
 if (frage.AntwortJaNein!=null) { 
 ergebnis.Wert = frage.AntwortJaNein.Entscheidung; 
} 
 return ergebnis; 
} 
 /// <summary>
 /// A null questionnaire is ignored. Answers are cleared in place on the existing question objects,
 /// so every holder of these objects sees the change.
 /// </summary>
 public static void LoescheAlleAntworten(BT_Fragenkomplex _fragekomlex) { 
 if (_fragekomlex != null) { 
 LoescheAlleAntworten(_fragekomlex.Element); 
} 
} 
 /// <summary>
 /// Sections are cleared recursively. An element that is none of section, complex or simple
 /// question reaches LoescheAntworten as null and is left alone.
 /// </summary>
 private static void LoescheAlleAntworten(List<BT_Element> _elemente) { 
 // Complex questions have the answers of their inner simple questions cleared.
 foreach (var elem in _elemente) { 
 var g = elem as BT_Gliederungspunkt; 
 if (g != null) { 
 LoescheAlleAntworten(g.Element); 
} else if (elem is BT_KomplexeFrage) { 
 foreach (BT_EinfacheFrage einfacheFrage in ((BT_KomplexeFrage)elem).EinfacheFrage) { 
 LoescheAntworten(einfacheFrage); 
} 
} else { 
 LoescheAntworten(elem as BT_EinfacheFrage); 
}} 
} 
 /// <summary>
 /// Each question kind keeps its answer in its own property, so types are tested in this fixed
 /// order and only the first match has its answer set to null. A null question or one matching none
 /// of the types is left unchanged.
 /// </summary>
 private static void LoescheAntworten(BT_EinfacheFrage _einfacheFrage) { 
 var einfacheFrageMitID = _einfacheFrage as BT_FrageWertelisteMitID; 
 var einfacheFrageWerteliste = _einfacheFrage as BT_FrageWerteliste; 
 var einfacheFrageZeitraum = _einfacheFrage as BT_FrageZeitraum; 
 var einfacheFrageDatum = _einfacheFrage as BT_FrageDatum; 
 var einfacheFrageZahl = _einfacheFrage as BT_FrageZahl; 
 var einfacheFrageZahlMitEinheit = _einfacheFrage as BT_FrageZahlMitEinheit; 
 var einfacheFrageJaNein = _einfacheFrage as BT_FrageJaNein; 
 var einfacheFrageText = _einfacheFrage as BT_FrageText; 
 if (einfacheFrageMitID != null) { 
 einfacheFrageMitID.AntwortWertelisteMitID = null; 
} else if (einfacheFrageWerteliste != null) { 
 einfacheFrageWerteliste.AntwortWerteliste = null; 
} else if (einfacheFrageZeitraum != null) { 
 einfacheFrageZeitraum.AntwortZeitraum = null; 
} else if (einfacheFrageDatum != null) { 
 einfacheFrageDatum.AntwortDatum = null; 
} else if (einfacheFrageZahl != null) { 
 einfacheFrageZahl.AntwortZahl = null; 
} else if (einfacheFrageZahlMitEinheit != null) { 
 einfacheFrageZahlMitEinheit.AntwortZahlMitEinheit = null; 
} else if (einfacheFrageJaNein != null) { 
 einfacheFrageJaNein.AntwortJaNein = null; 
} else if (einfacheFrageText != null) { 
 einfacheFrageText.AntwortText = null; 
}} 
} 
}
