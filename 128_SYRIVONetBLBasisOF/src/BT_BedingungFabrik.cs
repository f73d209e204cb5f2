using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Enthält alle notwendigen Informationen, um zusammengesetzte, wiederverwendbare Bedingungen zu bauen.
    /// </summary>
    public static class BT_BedingungFabrik
    {
        /// <summary>
        /// Liste von Schlüssel-Wert-Paaren (Schlüssel des zu lesenden Erfassungsfelds, Wert), die sich
        /// mit Add fortlaufend füllen lässt, z.B. BT_BedingungFabrik.Eff().Add(null, "").
        /// </summary>
        public class BT_SchluesselWertPaare : List<Tuple<string, object>>
        {
            public BT_SchluesselWertPaare Add(string _schluessel, object _wert)
            {
                Add(new Tuple<string, object>(_schluessel, _wert));
                return this;
            }
        }

        /// <summary>
        /// Liefert eine leere Liste von Schlüssel-Wert-Paaren zum Füllen mit Add.
        /// </summary>
        public static BT_SchluesselWertPaare Eff()
        {
            return new BT_SchluesselWertPaare();
        }

        #region unsichtbar machen

        /// <summary>
        /// Macht ein EFI unsichtbar.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator DelUnsichtbar(
            string _bedingungSchluessel, 
            BT_Vergleich _vergleich, 
            object _wert, 
            string _anweisungSchluessel)
        {
            // The true case removes the Unsichtbar flag. ReverseClone builds the opposite step for
            // the false case, so the field switches back when the value no longer matches.
            BT_Anweisung anweisung = new BT_Anweisung(
                _anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Unsichtbar);
            return new BT_BedingungGenerator(new BT_EfiBedingung(
                _bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert),
                anweisung, anweisung.ReverseClone());
        }

        /// <summary>
        /// Macht ein EFI unsichtbar.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator DelUnsichtbar(
            string _bedingungSchluessel, 
            BT_Vergleich _vergleich, 
            IEnumerable<object> _werte, 
            string _anweisungSchluessel)
        {
            // Without at least one value there would be no first condition to start the generator,
            // and the method would return null. This is why the method throws here instead.
            if (_werte == null || !_werte.Any())
            {
                throw new ArgumentException("interner Fehler: DelUnsichtbar braucht gültige Werte", "_werte");
            }

            // Subtrahieren on the Unsichtbar flag, together with its reversed clone, means the
            // field is shown while the condition holds and hidden again when it does not.
            BT_Anweisung anweisung = new BT_Anweisung(
                _anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Unsichtbar);
            BT_BedingungGenerator bedingungGenerator = null;
            BT_Verknuepfung verknuepfung = BT_Verknuepfung.Und;

            // The link depends on the comparison. With Gleich, the field stays hidden if the value
            // equals any of the given values (Oder). With any other comparison, every single
            // comparison must hold (Und). For example, Ungleich with 1 and 2 means "neither 1 nor
            // 2".
            if (_vergleich == BT_Vergleich.Gleich)
            {
                verknuepfung = BT_Verknuepfung.Oder;
            }

            foreach (object wert in _werte)
            {
                // The first value creates the generator together with the instructions. Every
                // later value only adds a further condition, so the hide instruction and its
                // reverse exist exactly once.
                if (bedingungGenerator == null)
                {
                    bedingungGenerator = new BT_BedingungGenerator(
                        new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, wert),
                        anweisung, anweisung.ReverseClone());
                }
                else
                {
                    bedingungGenerator.AddBedingungen(
                        verknuepfung,
                        new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, wert)
                    );
                }
            }

            return bedingungGenerator;
        }

        /// <summary>
        /// Entfernt die Eigenschaft Pflichtfeld und ist erforderlich, wenn das Feld unsichtbar gemacht wird.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <param name="_vergleich">Der Vergleich.</param>
        /// <param name="_wert">Der Wert.</param>
        /// <param name="_anweisungSchluessel">Der Schlüssel der Anweisung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator DelUnsichtbarPflichtfeld(
            string _bedingungSchluessel, 
            BT_Vergleich _vergleich, 
            object _wert, 
            string _anweisungSchluessel)
        {
            // The true case makes the field visible and mandatory. The false case hides it again
            // and sets Pflichtfeld to false, so a hidden field is never left mandatory.
            BT_Anweisung zuUnsichtbar = new BT_Anweisung(
                _anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Unsichtbar);
            BT_Anweisung anweisungPflichtFeld = new BT_Anweisung(
                _anweisungSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, true);
            BT_Anweisung reversePflichtFeld = new BT_Anweisung(
                _anweisungSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, false);
            return new BT_BedingungGenerator(
                new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert), 
                new[] { zuUnsichtbar, anweisungPflichtFeld }, 
                new[] { zuUnsichtbar.ReverseClone(), reversePflichtFeld });
        }
        /// <summary>
        /// Entfernt die Kennzeichen Unsichtbar und SetterNichtAufrufen.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <param name="_vergleich">Der Vergleich.</param>
        /// <param name="_wert">Der Wert.</param>
        /// <param name="_anweisungSchluessel">Der Schlüssel der Anweisung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator DelUnsichtbarSetterNichtAufrufen(
            string _bedingungSchluessel,
            BT_Vergleich _vergleich,
            object _wert,
            string _anweisungSchluessel)
        {
            // Both flags are removed together and added back together. This way the field can
            // never be visible while SetterNichtAufrufen is still set from the hidden state.
            BT_Anweisung anweisung = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Unsichtbar);
            BT_Anweisung anweisungSetterNichtAufrufen = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.SetterNichtAufrufen);
            return new BT_BedingungGenerator(new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert), new[] { anweisung, anweisungSetterNichtAufrufen }, new[] { anweisung.ReverseClone(), anweisungSetterNichtAufrufen.ReverseClone() });
        }


        #endregion

        #region Pflichtfeld

        /// <summary>
        /// Entfernt die Eigenschaft Pflichtfeld bzw. fügt diese hinzu.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <param name="_vergleich">Der Vergleich.</param>
        /// <param name="_wert">Der Wert.</param>
        /// <param name="_anweisungSchluessel">Der Schlüssel der Anweisung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator DelPflichtfeld(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, string _anweisungSchluessel)
        {
            BT_Anweisung anweisung = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, true);
            BT_Anweisung reverse = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, false);
            return new BT_BedingungGenerator(new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert), anweisung, reverse);
        }

        /// <summary>
        /// Fügt die Eigenschaft Pflichtfeld bzw. entfernt diese.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <param name="_vergleich">Der Vergleich.</param>
        /// <param name="_wert">Der Wert.</param>
        /// <param name="_anweisungSchluessel">Der Schlüssel der Anweisung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator AddPflichtfeld(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, string _anweisungSchluessel)
        {
            BT_Anweisung anweisung = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, true);
            BT_Anweisung reverse = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, false);
            return new BT_BedingungGenerator(new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert), anweisung, reverse);
        }


        #endregion

        #region Unsichtbar+Pflichtfeld

        /// <summary>
        /// Macht ein EFI unsichtbar.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <param name="_anweisungSchluessel">Der Schlüssel der Anweisung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator DelUnsichtbar(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, IEnumerable<string> _anweisungSchluessel)
        {
            return DelKennzeichen(_bedingungSchluessel, _vergleich, _wert, _anweisungSchluessel, BT_Kennzeichen.Unsichtbar);
        }


        /// <summary>
        /// Macht ein EFI unsichtbar und setzt die Eigenschaft Pflichtfeld.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <param name="_anweisungSchluessel">Der Schlüssel der Anweisung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator DelUnsichtbarPflichtfeld(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, IEnumerable<string> _anweisungSchluessel)
        {
            // The mandatory-field instructions are added after the visibility instructions for
            // each key. Both lists therefore first handle all the flags and then Pflichtfeld.
            BT_BedingungGenerator generator = DelKennzeichen(_bedingungSchluessel, _vergleich, _wert, _anweisungSchluessel, BT_Kennzeichen.Unsichtbar);
            foreach (string anweisungSchluessel in _anweisungSchluessel)
            {
                // DelKennzeichen returns null for a null key list. With a null list, the foreach
                // here would throw before that null result could matter. An empty list makes
                // generator null as well, so the method returns null.
                generator.AnweisungenTrue.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, true));
                generator.AnweisungenFalse.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, false));
            }
            return generator;
        }

        /// <summary>
        /// Wie DelUnsichtbar mit Schlüsselliste; die Schlüssel werden einzeln übergeben.
        /// </summary>
        public static BT_BedingungGenerator DelUnsichtbar(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, string _anweisungSchluessel, params string[] _weitereAnweisungSchluessel)
        {
            return DelUnsichtbar(_bedingungSchluessel, _vergleich, _wert, new[] { _anweisungSchluessel }.Concat(_weitereAnweisungSchluessel));
        }

        /// <summary>
        /// Wie AddUnsichtbar mit Schlüsselliste; die Schlüssel werden einzeln übergeben.
        /// </summary>
        public static BT_BedingungGenerator AddUnsichtbar(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, params string[] _anweisungSchluessel)
        {
            return AddUnsichtbar(_bedingungSchluessel, _vergleich, _wert, (IEnumerable<string>)_anweisungSchluessel);
        }

        /// <summary>
        /// Macht ein EFI sichtbar.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <param name="_anweisungSchluessel">Der Schlüssel der Anweisung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator AddUnsichtbar(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, IEnumerable<string> _anweisungSchluessel)
        {
            // When the condition holds, the target fields are hidden and their setters are
            // switched off. When it does not, both flags are removed again.
            return AddKennzeichen(_bedingungSchluessel, _vergleich, _wert, _anweisungSchluessel, new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.SetterNichtAufrufen });
        }

        #endregion

        #region Unsichtbar+SetterNichtAufrufen
        /// <summary>
        /// Macht ein EFI sichtbar und setzt die Eigenschaft SetterNichtAufrufen.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <param name="_anweisungSchluessel">Der Schlüssel der Anweisung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator AddUnsichtbarSetterNichtAufrufenAktualisiert(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, IEnumerable<string> _anweisungSchluessel)
        {
            BT_BedingungGenerator generator = AddKennzeichen(_bedingungSchluessel, _vergleich, _wert, _anweisungSchluessel, new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.SetterNichtAufrufen });
            foreach (string anweisungSchluessel in _anweisungSchluessel)
            {
                // These instructions are the opposite of the flags. The field is marked
                // Aktualisiert when it becomes visible again (the false case), and the mark is
                // removed when it is hidden, so the visible field gets checked anew.
                generator.AnweisungenFalse.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Aktualisiert));
                generator.AnweisungenTrue.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Aktualisiert));
            }
            return generator;
        }

        /// <summary>
        /// Macht ein EFI  sichtbar und setzt die Eigenschaft SetterNichtAufrufen.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <param name="_anweisungSchluessel">Der Schlüssel der Anweisung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator AddUnsichtbarSetterNichtAufrufen(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, IEnumerable<string> _anweisungSchluessel)
        {
            return AddKennzeichen(_bedingungSchluessel, _vergleich, _wert, _anweisungSchluessel, new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.SetterNichtAufrufen });
        }

        /// <summary>
        /// Diese Methode testet, ob in der Liste ein EFIS enthalten sind, 
        /// die unsichtbar sind -> wenn ja, sind alle unsichtbar. ansonsten sichtbar machen
        /// dies ist nötig, wenn im Block mehrere Unterschlüssel unsichtbar sind
        /// und die entsprechenden Felder im Block unsichtbar sind. dann sollen im Block die Felder
        /// unsichtbar gemacht werden. das geht nur über eine Und- APVK, die diesen Fall abfragt.
        /// </summary>
        public static BT_BedingungGenerator AddUnsichtbarSetterNichtAufrufen(
            BT_Verknuepfung _verknuepfung,
            List<BT_EfiBedingung> _bedingungen,
             IEnumerable<string> _anweisungSchluessel)
        {
            // An empty or null list gives null instead of a generator. Only the first condition is
            // checked for a missing Zugriff; the later conditions are taken over unchanged.
            if (_bedingungen == null || _bedingungen.Count == 0)
            {
                return null;
            }
            var grundBedingung = _bedingungen.ElementAt(0);
            if (grundBedingung.Zugriff == null)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, "Fehler in AddUnsichtbarSetterNichtAufrufen: grundBedingung.Zugriff == null"));
            }
            // Only the first key of the first condition is copied into a new condition object. The
            // others hang on it in order as WeitereBedingungen, all with the same link.
            BT_EfiBedingung newbedingung = new BT_EfiBedingung(grundBedingung.Schluessel.First(), grundBedingung.Zugriff.Value, grundBedingung.Vergleich, grundBedingung.Wert);

            if (newbedingung.WeitereBedingungen == null)
            {
                newbedingung.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
            }
            // The loop starts at 1 because element 0 is already the main condition.
            for (int i = 1; i < _bedingungen.Count(); i++)
            {
                newbedingung.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(_verknuepfung, _bedingungen.ElementAt(i)));
            }
            // The key list and flags can be empty or null, and AddKennzeichen then returns null
            // even though a condition was built.
            return AddKennzeichen(newbedingung, _anweisungSchluessel, new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.SetterNichtAufrufen });
        }
        public static BT_BedingungGenerator AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, params string[] _anweisungSchluessel)
        {
            BT_BedingungGenerator generator = AddKennzeichen(_bedingungSchluessel, _vergleich, _wert, _anweisungSchluessel, new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.SetterNichtAufrufen });
            foreach (string anweisungSchluessel in _anweisungSchluessel)
            {
                generator.AnweisungenFalse.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Aktualisiert));
                generator.AnweisungenTrue.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Aktualisiert));

                // A field that becomes visible again is also made mandatory. While it is hidden,
                // it is optional.
                generator.AnweisungenFalse.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, true));
                generator.AnweisungenTrue.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, false));
            }
            return generator;
        }

        /// <summary>
        /// Wie oben, für eine Liste von Anweisungsschlüsseln.
        /// </summary>
        public static BT_BedingungGenerator AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, IEnumerable<string> _anweisungSchluessel)
        {
            return AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert(_bedingungSchluessel, _vergleich, _wert, _anweisungSchluessel.ToArray());
        }

        #endregion

        #region Interne Methoden

        /// <summary>
        /// Hier findet das gesamte Entfernen von Kennzeichen statt.
        /// </summary>
        public static BT_BedingungGenerator DelKennzeichen(
            string _bedingungSchluessel, 
            BT_Vergleich _vergleich, 
            object _wert, 
            IEnumerable<string> _anweisungSchluessel, 
            BT_Kennzeichen _zuLoeschendesKennzeichen)
        {
            // One Subtrahieren instruction is made per key. The first one creates the generator,
            // so a null or empty key list results in null.
            BT_BedingungGenerator generator = null;
            if (_anweisungSchluessel != null)
            {
                foreach (var anweisung in _anweisungSchluessel.Select(_anweisungEnum => new BT_Anweisung(_anweisungEnum, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, _zuLoeschendesKennzeichen)))
                {
                    if (generator == null)
                    {
                        generator = new BT_BedingungGenerator(
                            new BT_EfiBedingung(
                                _bedingungSchluessel, 
                                BT_Zugriff.Wert, 
                                _vergleich, 
                                _wert),
                            anweisung,
                            anweisung.ReverseClone());
                    }
                    else
                    {
                        // Each true instruction gets its reverse at the same position in the false
                        // list, so the two lists stay the same length and in matching order.
                        generator.AnweisungenTrue.Add(anweisung);
                        generator.AnweisungenFalse.Add(anweisung.ReverseClone());
                    }
                }
            }
            return generator;
        }

        /// <summary>
        /// Hier findet das gesamte Hinzufügen von Kennzeichen statt.
        /// </summary>
        public static BT_BedingungGenerator AddKennzeichen(
            string _bedingungSchluessel, 
            BT_Vergleich _vergleich, 
            object _wert, 
            string _anweisungSchluessel, 
            BT_Kennzeichen _neuesKennzeichen)
        {
            // This overload wraps a single key and flag in arrays, so it behaves exactly like the
            // list version.
            return AddKennzeichen(_bedingungSchluessel, _vergleich, _wert, new[] { _anweisungSchluessel }, new[] { _neuesKennzeichen });
        }

        /// <summary>
        /// Hier findet das gesamte Hinzufügen von Kennzeichen statt.
        /// </summary>
        /// <summary>
        /// Wie oben, mit den Kennzeichen als Aufzählung der Argumente.
        /// </summary>
        public static BT_BedingungGenerator AddKennzeichen(
            string _bedingungSchluessel, 
            BT_Vergleich _vergleich, 
            object _wert, 
            string[] _anweisungSchluessel, 
            params BT_Kennzeichen[] _neueKennzeichen)
        {
            return AddKennzeichen(_bedingungSchluessel, _vergleich, _wert, _anweisungSchluessel, (IEnumerable<BT_Kennzeichen>)_neueKennzeichen);
        }

        public static BT_BedingungGenerator AddKennzeichen(
            string _bedingungSchluessel, 
            BT_Vergleich _vergleich, 
            object _wert, 
            IEnumerable<string> _anweisungSchluessel, 
            IEnumerable<BT_Kennzeichen> _neueKennzeichen)
        {
            BT_BedingungGenerator generator = null;
            // If either list is null or empty, no generator is built and null is returned.
            if (_anweisungSchluessel != null && _neueKennzeichen != null)
            {
                // The outer loop runs over the flags and the inner loop over the keys. With flags
                // F1, F2 and keys A, B, the order is A+F1, B+F1, A+F2, B+F2.
                foreach (BT_Kennzeichen zuLoeschendesKennzeichen in _neueKennzeichen)
                {
                    foreach (BT_Anweisung anweisung in _anweisungSchluessel.Select(_anweisungEnum => new BT_Anweisung(_anweisungEnum, BT_Zugriff.Kennzeichen, BT_Methode.Addieren, zuLoeschendesKennzeichen)))
                    {
                        if (generator == null)
                        {
                            generator = new BT_BedingungGenerator(
                                new BT_EfiBedingung(
                                    _bedingungSchluessel, 
                                    BT_Zugriff.Wert, 
                                    _vergleich, 
                                    _wert),
                                anweisung, 
                                anweisung.ReverseClone());
                        }
                        else
                        {
                            generator.AnweisungenTrue.Add(anweisung);
                            generator.AnweisungenFalse.Add(anweisung.ReverseClone());
                        }
                    }
                }
            }
            return generator;
        }

        /// <summary>
        /// Hier findet das gesamte Hinzufügen von Kennzeichen statt.
        /// </summary>
        public static BT_BedingungGenerator AddKennzeichen(
            BT_EfiBedingung _bedingung, 
            IEnumerable<string> _anweisungSchluessel, 
            IEnumerable<BT_Kennzeichen> _neueKennzeichen)
        {
            BT_BedingungGenerator generator = null;
            if (_anweisungSchluessel != null && _neueKennzeichen != null)
            {
                foreach (BT_Kennzeichen zuLoeschendesKennzeichen in _neueKennzeichen)
                {
                    foreach (BT_Anweisung anweisung in _anweisungSchluessel.Select(_anweisungEnum => new BT_Anweisung(_anweisungEnum, BT_Zugriff.Kennzeichen, BT_Methode.Addieren, zuLoeschendesKennzeichen)))
                    {
                        if (generator == null)
                        {
                            // The condition passed in is used as it is. Unlike the overload above,
                            // no Wert comparison is built here.
                            generator = new BT_BedingungGenerator(_bedingung, anweisung, anweisung.ReverseClone());
                        }
                        else
                        {
                            generator.AnweisungenTrue.Add(anweisung);
                            generator.AnweisungenFalse.Add(anweisung.ReverseClone());
                        }
                    }
                }
            }
            return generator;
        }

        /// <summary>
        /// Diese Methode ist die Variante für Listen der obigen
        /// -> am Schluss wird Methode "AddKennzeichen" der einzelnen EFIS aufgerufen
        /// </summary>
        public static BT_BedingungGenerator AddKennzeichen(
            BT_Verknuepfung _verknuepfung,
            List<BT_EfiBedingung> _bedingungen,
            IEnumerable<string> _anweisungSchluessel,
            IEnumerable<BT_Kennzeichen> _neueKennzeichen)
        {
            // An empty or null list returns null. A missing Zugriff on the first condition throws,
            // because its Value is read right after.
            if (_bedingungen == null || _bedingungen.Count == 0)
            {
                return null;
            }
            var grundBedingung = _bedingungen.ElementAt(0);
            if (grundBedingung.Zugriff == null)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, "Fehler in AddUnsichtbarSetterNichtAufrufen: grundBedingung.Zugriff == null"));
            }
            // This copy carries only the first key. Any further condition chains already attached
            // to the first condition are not copied along.
            BT_EfiBedingung newbedingung = new BT_EfiBedingung(grundBedingung.Schluessel.First(), grundBedingung.Zugriff.Value, grundBedingung.Vergleich, grundBedingung.Wert);

            if (newbedingung.WeitereBedingungen == null)
            {
                newbedingung.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
            }
            for (int i = 1; i < _bedingungen.Count(); i++)
            {
                newbedingung.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(_verknuepfung, _bedingungen.ElementAt(i)));
            }
            return AddKennzeichen(newbedingung, _anweisungSchluessel, _neueKennzeichen);
        }

        /// <summary>
        /// die aktuelle Methode nicht aufrufen und aktualisiert setzen
        /// weil:  Wenn wir die Schlüssel ändern, sollten wir in jedem Fall auch neu überprüfen. 
        /// Dabei stellen wir fest, ob der im Feld hinterlegte Wert noch passend ist. 
        /// Können wir auch hinterher nicht mehr sagen, ob da ein neues Element vor dem bisherigen Element liegt. 
        /// Schließlich könnten alle existierenden Elemente gelöscht worden sein und das neue Element hinterher das einzige sein.
        /// </summary>
        public static BT_BedingungGenerator DelNurAnzeige(
            string _bedingungSchluessel, 
            BT_Vergleich _vergleich, 
            object _wert, 
            string _anweisungSchluessel)
        {
            // The true case removes NurAnzeige, so the field can be edited. The reverse adds it
            // back when the condition fails.
            var anweisung = new BT_Anweisung(
                _anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige);
            return new BT_BedingungGenerator(
                new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert), 
                anweisung, 
                anweisung.ReverseClone());
        }

        public static BT_BedingungGenerator DelNurAnzeige(
            string _bedingungSchluessel, 
            BT_Vergleich _vergleich, 
            object _wert, 
            IEnumerable<string> _anweisungSchluessel)
        {
            return DelKennzeichen(
                _bedingungSchluessel, 
                _vergleich, 
                _wert, 
                _anweisungSchluessel, 
                BT_Kennzeichen.NurAnzeige);
        }

        /// <summary>
        /// Die aktuelle Methode nicht aufrufen  werden manchmal in Kombination mit "Wert" & "Aufzaehlung" benutzt
        /// -> Beispiel: Systemvorgangstyp(Apkommentar)
        /// </summary>
        public static BT_BedingungGenerator DelSetterNichtAufrufen(
            string _bedingungSchluessel, 
            BT_Vergleich _vergleich, 
            object _wert, 
            IEnumerable<string> _anweisungSchluessel)
        {
            return DelKennzeichen(
                _bedingungSchluessel, 
                _vergleich, 
                _wert, 
                _anweisungSchluessel, 
                BT_Kennzeichen.SetterNichtAufrufen);
        }

        /// <summary>
        /// Überträgt die angegebenen Kennzeichen am angegebenen Anweisungssschlüssel.
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <param name="_vergleich">Der Vergleich.</param>
        /// <param name="_wert">Der Wert.</param>
        /// <param name="_anweisungSchluessel">Der Schlüssel der Anweisung.</param>
        /// <param name="_kennzeichenPlus">Auf wahr zu hinklende Kennzeichen.</param>
        /// <param name="_kennzeichenMinus">Auf falsch zu hinklende Kennzeichen.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator Kennzeichen(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, IEnumerable<string> _anweisungSchluessel, IEnumerable<BT_Kennzeichen> _kennzeichenPlus, IEnumerable<BT_Kennzeichen> _kennzeichenMinus)
        {
            List<BT_Anweisung> anweisungen = new List<BT_Anweisung>();
            List<BT_Anweisung> reverse = new List<BT_Anweisung>();

            // For each key, all plus flags come first and then all minus flags. The reverse list
            // mirrors every instruction in the same order, with Addieren and Subtrahieren swapped.
            foreach (string anweisungSchluessel in _anweisungSchluessel)
            {
                // Zuerst Plus
                foreach (BT_Kennzeichen bT_Kennzeichen in _kennzeichenPlus)
                {
                    anweisungen.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Addieren, bT_Kennzeichen));
                    reverse.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, bT_Kennzeichen));
                }
                // Dann Minus
                foreach (BT_Kennzeichen bT_Kennzeichen in _kennzeichenMinus)
                {

                    anweisungen.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, bT_Kennzeichen));
                    reverse.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Addieren, bT_Kennzeichen));
                }
            }
            // A null key or flag list makes the foreach throw. Empty lists give a generator with
            // empty instruction lists.
            return new BT_BedingungGenerator(new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert), anweisungen, reverse);
        }
        #endregion

        /// <summary>
        /// erstellt einen Anzeigetext anhand der AnzeigeEnums des EnumFeldes
        /// danach dann im APV diesen EnumText in den _schluesselZumSetzen reinschreiben
        /// WICHTIG!!! diese bedingung funktioniert nur im APV!!!! 
        /// </summary>
        /// <param name="_schluesselZumSetzen">Schlüssel des EFIs, in den der neue errechnete Wert geschrieben werden soll</param>
        public static Tuple<string, string, string> CreateAnzeigeText(string _schluesselZumSetzen, IEnumerable<Tuple<string, object>> _schluesselWertPaareZumLesen)
        {
            // Null pairs give a tuple of three nulls, so the caller gets no condition and no
            // instructions.
            if (_schluesselWertPaareZumLesen == null)
            {
                return new Tuple<string, string, string>(null, null, null);
            }
            List<BT_Anweisung> wertGenerator = GetAnweisungen(_schluesselWertPaareZumLesen);
            // There is no condition and no false case here. The text is always assigned, and ToEfi
            // turns the generator into the three strings: condition, true and false.
            BT_BedingungGenerator bbw = new BT_BedingungGenerator(null, new BT_Anweisung(_schluesselZumSetzen, BT_Zugriff.AnzeigeText, BT_Methode.Zuweisen, wertGenerator), null);
            return bbw.ToEfi();
        }

        /// <summary>
        /// erstellt einen Anzeigetext anhand der AnzeigeEnums des EnumFeldes
        /// danach dann im APV diesen EnumText im apvEfi reinschreiben
        /// </summary>
        /// <param name="_bedingungSchluessel">Der Schlüssel der Bedingung.</param>
        /// <param name="_vergleich">Der Vergleich.</param>
        /// <param name="_wert">Der Wert.</param>
        /// <param name="_anweisungSchluessel">Der Schlüssel der Anweisung.</param>
        /// <returns>Ein BedingungGenerator mit den Anweisungen.</returns>
        public static BT_BedingungGenerator CreateAnzeigeText(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, string _anweisungSchluessel, string _textTrue, string _textFalse)
        {
            // The text is set from both branches, so the field always shows either _textTrue or
            // _textFalse.
            BT_Anweisung anweisung = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.AnzeigeText, BT_Methode.Zuweisen, _textTrue);
            BT_Anweisung reverse = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.AnzeigeText, BT_Methode.Zuweisen, _textFalse);
            return new BT_BedingungGenerator(new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert), anweisung, reverse);
        }

        #region Erstellt Anweisungen aus den übergebenen Werten
        private static List<BT_Anweisung> GetAnweisungen(IEnumerable<Tuple<string, object>> _schluesselWertPaareZumLesen)
        {
            // Null input gives an empty list. Callers that read element 0 then get an
            // ArgumentOutOfRangeException.
            if (_schluesselWertPaareZumLesen == null)
            {
                return new List<BT_Anweisung>();
            }
            // A pair with a null key becomes a fixed value with no Zugriff. A pair with a key
            // reads that field's Wert. No Methode is set, because the outer instruction decides
            // how each part is used.
            return _schluesselWertPaareZumLesen.Select(_enumWertPaar => new BT_Anweisung(_enumWertPaar.Item1, _enumWertPaar.Item1 == null ? null : BT_Zugriff.Wert, null, _enumWertPaar.Item2)).ToList();
        }

        /// <summary>
        /// Erstellt Bedingung zum Setzen von Wert aus Wert-Anweisungen
        /// </summary>
        /// <param name="_bedingungSchluessel">Schlüssel der Bedingung</param>
        /// <param name="_vergleich">Bedingungsvergleich</param>
        /// <param name="_wert">Wert zum Vergleich</param>
        /// <param name="_schluesselZumSetzen">Schlüssel der Anweisung zu setzen</param>
        /// <param name="_schluesselWertPaareZumLesen">Werte, die in wlAnd verknüpft im Anweisungswert vorhanden sein sollen</param>
        public static BT_BedingungGenerator Wert(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, string _schluesselZumSetzen, IEnumerable<Tuple<string, object>> _schluesselWertPaareZumLesen)
        {
            List<BT_Anweisung> wertGenerator = GetAnweisungen(_schluesselWertPaareZumLesen);
            BT_BedingungGenerator bbw = new BT_BedingungGenerator(
                new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert),
                new BT_Anweisung(_schluesselZumSetzen, BT_Zugriff.Wert, BT_Methode.Zuweisen, wertGenerator[0]),
                null);
            int i = 0;
            foreach (BT_Anweisung bT_Anweisung in wertGenerator)
            {// Anweisungen werden verUND-et
                // The first part is skipped because it is already in the assign instruction.
                if (i > 0)
                {
                    bbw.AnweisungenTrue.Add(new BT_Anweisung(_schluesselZumSetzen, BT_Zugriff.Wert, BT_Methode.Addieren, bT_Anweisung));
                }
                i++;
            }
            return bbw;
        }
        /// <summary>
        /// Erstellt eine Bedingung, die je nach Ergebnis die übergebenen Schlüssel-Wert-Paare zuweist.
        /// </summary>
        /// <param name="_bedingungSchluessel">Schlüssel der Bedingung</param>
        /// <param name="_vergleich">Bedingungsvergleich</param>
        /// <param name="_wert">Wert zum Vergleich</param>
        /// <param name="_schluesselWertPaarTrue">Zuzuweisende Werte, wenn die Bedingung zutrifft</param>
        /// <param name="_schluesselWertPaarFalse">Zuzuweisende Werte, wenn die Bedingung nicht zutrifft</param>
        public static BT_BedingungGenerator SetWert(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, IEnumerable<Tuple<string, object>> _schluesselWertPaarTrue, IEnumerable<Tuple<string, object>> _schluesselWertPaarFalse)
        {
            // The placeholder instructions are needed by the constructor. The lists are then
            // replaced right away, so only the pairs given here are in them.
            BT_BedingungGenerator bbw = new BT_BedingungGenerator(
                new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert),
                new BT_Anweisung(), new BT_Anweisung());
            bbw.AnweisungenTrue = new List<BT_Anweisung>();
            bbw.AnweisungenFalse = new List<BT_Anweisung>();
            // A null pair list leaves that branch with an empty list, so nothing happens in that
            // case.
            if (_schluesselWertPaarTrue != null)
            {
                foreach (Tuple<string, object> anweisung in _schluesselWertPaarTrue)
                {
                    // Anweisungen werden verUND-et
                    bbw.AnweisungenTrue.Add(new BT_Anweisung(anweisung.Item1, BT_Zugriff.Wert, BT_Methode.Zuweisen, anweisung.Item2));
                }
            }
            if (_schluesselWertPaarFalse != null)
            {
                foreach (Tuple<string, object> anweisung in _schluesselWertPaarFalse)
                {
                    // Anweisungen werden verUND-et
                    bbw.AnweisungenFalse.Add(new BT_Anweisung(anweisung.Item1, BT_Zugriff.Wert, BT_Methode.Zuweisen, anweisung.Item2));
                }
            }
            return bbw;
        }
        public static BT_BedingungGenerator Max(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, string _schluesselZumSetzen, IEnumerable<Tuple<string, object>> _schluesselWertPaareZumLesen)
        {
            List<BT_Anweisung> wertGenerator = GetAnweisungen(_schluesselWertPaareZumLesen);
            BT_BedingungGenerator bbw = new BT_BedingungGenerator(
                new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert),
                new BT_Anweisung(_schluesselZumSetzen, BT_Zugriff.Max, BT_Methode.Zuweisen, wertGenerator[0]),
                null);
            int i = 0;
            foreach (BT_Anweisung bT_Anweisung in wertGenerator)
            {// Anweisungen werden verUND-et
                if (i > 0)
                {
                    bbw.AnweisungenTrue.Add(new BT_Anweisung(_schluesselZumSetzen, BT_Zugriff.Max, BT_Methode.Addieren, bT_Anweisung));
                }
                i++;
            }
            return bbw;
        }
        public static BT_BedingungGenerator Min(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, string _schluesselZumSetzen, IEnumerable<Tuple<string, object>> _schluesselWertPaareZumLesen)
        {
            List<BT_Anweisung> wertGenerator = GetAnweisungen(_schluesselWertPaareZumLesen);
            BT_BedingungGenerator bbw = new BT_BedingungGenerator(
                new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert),
                new BT_Anweisung(_schluesselZumSetzen, BT_Zugriff.Min, BT_Methode.Zuweisen, wertGenerator[0]),
                null);
            int i = 0;
            foreach (BT_Anweisung bT_Anweisung in wertGenerator)
            {// Anweisungen werden verUND-et
                if (i > 0)
                {
                    bbw.AnweisungenTrue.Add(new BT_Anweisung(_schluesselZumSetzen, BT_Zugriff.Min, BT_Methode.Addieren, bT_Anweisung));
                }
                i++;
            }
            return bbw;
        }
        /// <summary>
        /// Erstellt eine Bedingung Wentn TRUE/FALSE aus Wert-Anweisungen zum setzen
        /// </summary>
        /// <param name="_bedingungSchluessel">Schlüssel der Bedingung</param>
        /// <param name="_vergleich">Bedingungsvergleich</param>
        /// <param name="_wert">Wert zum Vergleich</param>
        /// <param name="_schluesselZumSetzen">Schlüssel der Anweisung zu setzen</param>
        /// <param name="_schluesselWertPaareZumLesenTrue">Werte, die in wlAnd verknüpft im Anweisungswert vorhanden sein sollen</param>
        /// <param name="_schluesselWertPaareZumLesenFalse">Werte, die in wlAnd verknüpft im Anweisungswert vorhanden sein sollen</param>
        public static BT_BedingungGenerator Wert(string _bedingungSchluessel, BT_Vergleich _vergleich, object _wert, string _schluesselZumSetzen, IEnumerable<Tuple<string, object>> _schluesselWertPaareZumLesenTrue, IEnumerable<Tuple<string, object>> _schluesselWertPaareZumLesenFalse)
        {
            List<BT_Anweisung> wertGeneratorTrue = GetAnweisungen(_schluesselWertPaareZumLesenTrue);
            List<BT_Anweisung> wertGeneratorFalse = GetAnweisungen(_schluesselWertPaareZumLesenFalse);
            BT_BedingungGenerator bbw;
            // If one side has no parts, that side gets null instead of an assign instruction.
            // Passing null for both sides ends up in this branch, with an empty false list.
            if (!wertGeneratorTrue.Any())
            {
                bbw = new BT_BedingungGenerator(
                    new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert),
                    null,
                    new BT_Anweisung(_schluesselZumSetzen, BT_Zugriff.Wert, BT_Methode.Zuweisen, wertGeneratorFalse));
            }
            else if (!wertGeneratorFalse.Any())
            {
                bbw = new BT_BedingungGenerator(
                    new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert),
                    new BT_Anweisung(_schluesselZumSetzen, BT_Zugriff.Wert, BT_Methode.Zuweisen, wertGeneratorTrue),
                    null);
            }
            else
            {
                bbw = new BT_BedingungGenerator(
                    new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert),
                    new BT_Anweisung(_schluesselZumSetzen, BT_Zugriff.Wert, BT_Methode.Zuweisen, wertGeneratorTrue),
                    new BT_Anweisung(_schluesselZumSetzen, BT_Zugriff.Wert, BT_Methode.Zuweisen, wertGeneratorFalse));
            }
            int i = 0;
            foreach (BT_Anweisung bT_Anweisung in wertGeneratorTrue)
            {// Anweisungen werden verUND-et
                if (i > 0)
                {
                    // Unlike the one-list Wert, the added parts here have a null key. They belong
                    // to the assign instruction for _schluesselZumSetzen before them.
                    bbw.AnweisungenTrue.Add(new BT_Anweisung(null, BT_Zugriff.Wert, BT_Methode.Addieren, bT_Anweisung));
                }
                i++;
            }
            i = 0;
            foreach (BT_Anweisung bT_Anweisung in wertGeneratorFalse)
            {// Anweisungen werden verUND-et
                if (i > 0)
                {
                    bbw.AnweisungenFalse.Add(new BT_Anweisung(null, BT_Zugriff.Wert, BT_Methode.Addieren, bT_Anweisung));
                }
                i++;
            }
            return bbw;
        }

        /// <summary>
        /// Erstellt BedingungGenerator, der auf _zuSetzendesEfi die Summe von _zuAddierendeEfis anhand der Minimalwerte schreibt.
        /// Dabei muss der Minimalwert von _zuAddierendeEfis im jeweiligen EFI aber NICHT überschreitbar sein.
        /// Anzuwenden: .net.apkombinationen.iapovf 
        /// </summary>
        /// <param name="_zuSetzendesEfi">EFI, in den die Summe geschrieben wird</param>
        /// <param name="_zuAddierendeEfis">Liste, bestehend aus addierenden Schlüsseln</param>
        /// <param name="_praefix">Wird mit einem Leerzeichen vor die addierenden EFIs gesetzt</param>
        /// <param name="_suffix">Wird mit einem Leerzeichen HINTER die addierenden EFIs gesetzt</param>
        public static BT_BedingungGenerator WerteAddieren(string _zuSetzendesEfi, string[] _zuAddierendeEfis, string _praefix = null, string _suffix = null)
        {
            // An empty or null list of summands returns null instead of a generator, so callers
            // must check the result before using it.
            if (_zuAddierendeEfis == null || _zuAddierendeEfis.Count() == 0)
            {
                return null;
            }

            // The prefix gets a trailing space and the suffix a leading space. For example, "ca"
            // and "kg" around the sum give "ca " + sum + " kg". An empty string still produces a
            // single space, so the IsNullOrEmpty checks below only skip null.
            string prefix = _praefix == null ? string.Empty : string.Format("{0} ", _praefix);
            string suffix = _suffix == null ? string.Empty : string.Format(" {0}", _suffix);
            string zuAddierendeEfisSumme = string.Empty;

            // über die EFIs iterieren und summieren
            for (int i = 0; i < _zuAddierendeEfis.Count(); i++)
            {
                if (i == 0)
                {
                    //beim ersten EFI einfach hinschreiben (ohne .Wert, da das später im BB hinzugefügt wird)
                    zuAddierendeEfisSumme += string.Format("{0}", _zuAddierendeEfis[i]);
                }
                else
                {
                    zuAddierendeEfisSumme += string.Format(".Wert+{0}", _zuAddierendeEfis[i]);
                }
            }

            var anzuzeigendesAnweisung = new List<Tuple<string, object>>();
            if (!string.IsNullOrEmpty(prefix))
            {
                anzuzeigendesAnweisung.Add(new Tuple<string, object>(null, prefix));
            }

            // The summed expression goes in as a key with a null value. GetAnweisungen gives it
            // Zugriff.Wert, while the prefix and suffix entries have a null key and so get a null
            // Zugriff. This keeps the order prefix, sum, suffix.
            anzuzeigendesAnweisung.Add(new Tuple<string, object>(zuAddierendeEfisSumme, null));

            if (!string.IsNullOrEmpty(suffix))
            {
                anzuzeigendesAnweisung.Add(new Tuple<string, object>(null, suffix));
            }

            // headBedingung: 1. EFI .Wert Ungleich null
            var bbw = Wert(_zuAddierendeEfis[0], BT_Vergleich.Ungleich, null, _zuSetzendesEfi, anzuzeigendesAnweisung);

            var bedingungen = new List<BT_EfiBedingung>();
            // bedingungsliste: ab dem 2. EFI .Wert Ungleich null
            // In Kombination mit HeadBedingung ergibt sich also eine Kette von efiWert ungleich null Verknüft mit ODER.
            foreach (string efiSchluessel in _zuAddierendeEfis.Skip(1))
            {
                bedingungen.Add(new BT_EfiBedingung(efiSchluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, null));
            }
            bbw.AddBedingungen(BT_Verknuepfung.Oder, bedingungen);
            //Wenn ein Fehler auftritt, soll _zuSetzendesEfi.Wert=null gesetzt
            bbw.AnweisungenFalse.Add(new BT_Anweisung(_zuSetzendesEfi, BT_Zugriff.Wert, BT_Methode.Zuweisen, null));
            return bbw;
        }

        #endregion

        #region Update nötig

        /// <summary>
        /// Setzt UpdateNoetig auf false, wenn die Bedingung zutrifft, sonst auf true.
        /// </summary>
        public static BT_BedingungGenerator DelUpdateNoetig(
            string _bedingungSchluessel, 
            BT_Vergleich _vergleich, 
            object _wert, 
            string _anweisungSchluessel)
        {
            // The names are the reverse of what is assigned: when the condition holds,
            // UpdateNoetig becomes false, otherwise true.
            var anweisungTrue = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.UpdateNoetig, BT_Methode.Zuweisen, true);
            var anweisungFalse = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.UpdateNoetig, BT_Methode.Zuweisen, false);

            // anweisungFalse is passed first because it is the true case.
            var bg = new BT_BedingungGenerator(
                new BT_EfiBedingung(_bedingungSchluessel, BT_Zugriff.Wert, _vergleich, _wert),
                anweisungFalse, 
                anweisungTrue);
            return bg;
        }

        /// <summary>
        /// Die Methode entfernt das Kennzeichen "UpdateNoetig" bzw. fügt es hinzu.
        /// Hierbei werden die Bedingungen mittels EFIs hintereinander überprüft. 
        /// Der jeweilige TRUE/FALSE Fall wird anschließend auf die Anweisungen übertragen.
        /// </summary>
        public static BT_BedingungGenerator AddUpdateNoetig(
            BT_Verknuepfung _verknuepfung,
            List<BT_EfiBedingung> _bedingungen,
            string _anweisungSchluessel)
        {
            var anweisungTrue = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.UpdateNoetig, BT_Methode.Zuweisen, true);
            var anweisungFalse = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.UpdateNoetig, BT_Methode.Zuweisen, false);

            // The instructions are built before the null check. An empty list throws at
            // ElementAt(0), and a missing Zugriff throws at Value.
            if (_bedingungen == null)
            {
                return null;
            }

            var grundBedingung = _bedingungen.ElementAt(0);
            var newbedingung = new BT_EfiBedingung(grundBedingung.Schluessel.First(), grundBedingung.Zugriff.Value, grundBedingung.Vergleich, grundBedingung.Wert);
            if (newbedingung.WeitereBedingungen == null)
            {
                newbedingung.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
            }

            for (int i = 1; i < _bedingungen.Count(); i++)
            {
                newbedingung.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(_verknuepfung, _bedingungen.ElementAt(i)));
            }

            // Here, in contrast to DelUpdateNoetig, the true case sets UpdateNoetig to true.
            return new BT_BedingungGenerator(newbedingung, anweisungTrue, anweisungFalse);
        }

        /// <summary>
        /// Variante für Listen von Anweisungsschlüsseln siehe "AddUpdateNoetig(List<BT_EfiBedingung> _bedingungen, string _anweisungSchluessel)"
        /// </summary>
        public static BT_BedingungGenerator AddUpdateNoetig(
            BT_Verknuepfung _verknuepfung,
            List<BT_EfiBedingung> _bedingungen,
            List<string> _anweisungSchluessel)
        {
            var anweisungTrue = new List<BT_Anweisung>();
            var anweisungFalse = new List<BT_Anweisung>();

            // A null key list throws here, even before the null check on the conditions.
            foreach (var anweisungSchluessel in _anweisungSchluessel)
            {
                anweisungTrue.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.UpdateNoetig, BT_Methode.Zuweisen, true));
                anweisungFalse.Add(new BT_Anweisung(anweisungSchluessel, BT_Zugriff.UpdateNoetig, BT_Methode.Zuweisen, false));
            }

            if (_bedingungen == null)
            {
                return null;
            }

            var grundBedingung = _bedingungen.ElementAt(0);
            var newbedingung = new BT_EfiBedingung(grundBedingung.Schluessel.First(), grundBedingung.Zugriff.Value, grundBedingung.Vergleich, grundBedingung.Wert);
            if (newbedingung.WeitereBedingungen == null)
            {
                newbedingung.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
            }

            for (int i = 1; i < _bedingungen.Count(); i++)
            {
                newbedingung.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(_verknuepfung, _bedingungen.ElementAt(i)));
            }

            return new BT_BedingungGenerator(newbedingung, anweisungTrue, anweisungFalse);
        }

        #endregion

        /// <summary>
        /// Erstellt eine Bedingung aus verknüpften EFI-Bedingungen, die den ersten übergebenen Wert zuweist.
        /// </summary>
        public static BT_BedingungGenerator Wert(
            BT_Verknuepfung _verknuepfung,
            List<BT_EfiBedingung> _bedingungen,
            string _anweisungSchluessel,
            IEnumerable<Tuple<string, object>> _schluesselWertPaareZumSetzen)
        {
            // Only the first pair is used, and it is read before the null check. A null or empty
            // pair list therefore throws.
            var anweisung = new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.Wert, BT_Methode.Zuweisen, GetAnweisungen(_schluesselWertPaareZumSetzen)[0]);

            if (_bedingungen == null)
            {
                return null;
            }

            var grundBedingung = _bedingungen.ElementAt(0);
            var newbedingung = new BT_EfiBedingung(grundBedingung.Schluessel.First(), grundBedingung.Zugriff.Value, grundBedingung.Vergleich, grundBedingung.Wert);
            if (newbedingung.WeitereBedingungen == null)
            {
                newbedingung.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>();
            }

            for (int i = 1; i < _bedingungen.Count(); i++)
            {
                newbedingung.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(_verknuepfung, _bedingungen.ElementAt(i)));
            }

            // There is no false case, so the value stays set when the condition fails.
            return new BT_BedingungGenerator(newbedingung, anweisung, null);
        }

        /// <summary>
        /// Erzeugt eine Bedingung, die einen leeren Wert des EFIs auf null setzt.
        /// </summary>
        /// <param name="_schluessel">Schlüssel des EFIs</param>
        public static Tuple<string, string, string> SetWertNull(string _schluessel)
        {
            // The result is a text condition: if the EFI's value is the empty string, it is set to
            // null. There is no false instruction.
            string bedingung = _schluessel + ".Wert==\"\"";
            string anweisungTrue = _schluessel + ".Wert=null";
            string anweisungFalse = null;
            return new Tuple<string, string, string>(bedingung, anweisungTrue, anweisungFalse);
        }
    }

}
