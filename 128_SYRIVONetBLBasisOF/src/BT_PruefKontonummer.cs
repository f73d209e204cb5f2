/*
 * Computes and verifies a check digit over a digit string using one of many numbered calculation
 * rules, or produces the string with the computed digit in place. Each public entry point copies
 * its inputs into the z_ fields and calls prfzifi. prfzifi parses the digits right-aligned into
 * l_kontonr, rejects malformed input, and lets u_methode pick the rule u<code>_methode by
 * reflection. A rule leaves its digit in w_prfzif, may move the compared digit and its position
 * (w_prfzif_eingabe, w_prfzif_stelle), or sets l_retcode and l_meldung itself; prfzifi then
 * compares and classifies the outcome. All working values, loop counters included, are instance
 * fields shared by every rule, and w_kontonr_neu selects check mode (0) or generation mode (1), in
 * which most rules skip their fallback variants.
 */
using System;
using System.Linq;
using System.Reflection;

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Instances can be reused: every entry point overwrites the z_ inputs and w_kontonr_neu before
    /// calling prfzifi, and a parse that reaches its end rewrites every slot of l_kontonr.
    /// </summary>
    public class BT_PruefKontonummer
    {
        /// <summary>
        /// Result codes are kept in l_retcode as single characters. PRFZIF turns one into two
        /// digits and PruefKontonummer into a number, so '2' becomes "02" and then 2.
        /// </summary>
        private const char K_RETCODE_OKAY = '0';
        /// <summary>
        /// Set by prfzifi when the rule finished cleanly but its digit differs, and set directly by
        /// several rules for their own failure cases.
        /// </summary>
        private const char K_RETCODE_PRFZIF = '1';
        /// <summary>
        /// Covers parse failures in prfzifi and format or remainder failures found inside rules.
        /// </summary>
        private const char K_RETCODE_KONTONR = '2';
        /// <summary>
        /// Only u_fehler sets this, when no rule matches the method code.
        /// </summary>
        private const char K_RETCODE_METHODE = '3';
        /// <summary>
        /// Set by u52_methode and u53_methode when the first character of z_blz is at or below '0'.
        /// </summary>
        private const char K_RETCODE_BLZ = '6';
        private const char K_RETCODE_BLZ2 = '7';
        /// <summary>
        /// Set by prfzifi when indices 1 to 9 are leading zeros followed only by copies of the last
        /// digit; prfzif_neu treats it like success.
        /// </summary>
        private const char K_RETCODE_SPENDE = '9';

        /// <summary>
        /// Method code; u_methode places it between "u" and "_methode" to find the rule.
        /// </summary>
        private string l_methode;
        /// <summary>
        /// Outcome of the last run. A rule may set it, and prfzifi may overwrite it afterwards.
        /// </summary>
        private char l_retcode;

        /// <summary>
        /// Eleven digit slots filled right-aligned: index 10 holds the rightmost input digit and
        /// unused leading slots are zero, so rules address digits by a fixed position counted from
        /// the right. Index 0 is filled only by an eleventh digit and is read only by
        /// ConvertIntegerToString and the SequenceEqual test in u57_methode_4.
        /// </summary>
        private int[] l_kontonr = new int[11];
        /// <summary>
        /// Message text. prfzifi resets it to an empty array, so an empty message means nothing was
        /// reported.
        /// </summary>
        private char[] l_meldung = new char[] { ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ' };

        /// <summary>
        /// Character copies of the three inputs. z_blz is read only by u52_methode and u53_methode.
        /// </summary>
        private char[] z_kontonr, z_blz, z_methode;
        /// <summary>
        /// Work array rebuilt by u52_methode and u53_methode from digits and four characters of
        /// z_blz.
        /// </summary>
        private int[] w_zwi = new int[14];
        /// <summary>
        /// Lookup string used by u29_methode and u87a_methode; the character at an index minus 48
        /// is the digit it yields.
        /// </summary>
        private string w_transf;
        /// <summary>
        /// w_summe is the shared accumulator: many rules add into it with +=, so its value on entry
        /// becomes part of the result (prfzifi zeroes it, uD1, uD4 and uE0 preset it, and chained
        /// rules reset it). w_prfzif is the computed digit, w_prfzif_eingabe the digit it is
        /// compared with, and w_prfzif_stelle that digit's index, which prfzif_neu overwrites.
        /// w_quersum keeps a total for later fallback steps.
        /// </summary>
        private int w_kontonr_neu, w_prfzif_stelle, w_summe, w_produkt, w_rest, w_quersum, w_prfzif_eingabe, w_prfzif, i, j, a, c, d;


        public BT_PruefKontonummer()
        {
        }

        /// <summary>
        /// Parses z_kontonr into l_kontonr, runs the rule named by z_methode, and turns its outcome
        /// into l_retcode and l_meldung. Parse failures return early with code '2' before any rule
        /// runs.
        /// </summary>
        private void prfzifi()
        {
            // Starts with an empty message so PRFZIF can tell by length whether one was produced.
            l_meldung = "".ToArray();
            l_retcode = K_RETCODE_OKAY;

            w_summe = 0;
            // Walks the input right to left so the last digit lands at index 10; '-', '.', '/' and
            // spaces are skipped anywhere, so "123-45" parses like "12345".
            for (i = z_kontonr.Length-1, j = 10; i >= 0; i--)
            {
            	if ( z_kontonr[i] != '-' &&
            	     z_kontonr[i] != '.' &&
            	     z_kontonr[i] != '/' &&
            	     z_kontonr[i] != ' '    )
            	{
            	    if ( z_kontonr[i] >= '0' && z_kontonr[i] <= '9' )
            	    {
            	        // Eleven digits fill slots 10 down to 0 and leave j at -1, so a twelfth
            	        // digit reaches the else branch.
            	        if ( j >= 0 )
            	        {
            	        	l_kontonr[j] = Convert.ToInt32(z_kontonr[i].ToString());
            	            // This digit sum serves only the all-zero test below and is reset
            	            // before the rule runs.
            	            w_summe += l_kontonr[j--];
            	        }
            	        else
            	        {
            	            l_meldung = "Kontonummer hat zu viele Ziffern.".ToArray();
                            l_retcode = K_RETCODE_KONTONR;
                            return;
            	        }
            	    }
            	    else
            	    {
            	        l_meldung = "Kontonummer hat ungueltige Zeichen.".ToArray();
                        l_retcode = K_RETCODE_KONTONR;
                        return;
            	    }
            	}
            }
            // Clears the unused leading slots, which would otherwise still hold digits from an
            // earlier call on the same instance.
            while ( j >= 0)
                l_kontonr[j--] = 0;
            // Input with no digits, such as "--", or only zeros, such as "000", ends here.
            if ( 0 == w_summe )
            {
            	l_meldung = "Kontonummer 0 ungueltig.".ToArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            // Rules start from a zero sum and, unless they move it, compare against the last digit
            // at index 10.
            w_summe = 0;
            w_prfzif_eingabe = l_kontonr[10];
            w_prfzif_stelle  = 10;
            l_methode = new string( z_methode );
            u_methode();
            // After a failure or mismatch, this tests whether indices 1 to 9 are leading zeros
            // followed only by copies of the last digit. For 0000077777 the first loop stops at
            // index 6, the second runs to 10, and the code becomes '9'. This replaces any code the
            // rule set, including '2' and '3'.
            if ( l_retcode != K_RETCODE_OKAY  ||  w_prfzif != w_prfzif_eingabe )
            {
            	for ( i = 1; i < 10  &&  l_kontonr[i] ==  0; i++);
            	for ( ; i < 10  &&  l_kontonr[i] ==  l_kontonr[10]; i++);
            	if ( i > 9 )
            		l_retcode =  K_RETCODE_SPENDE;
            }
            // Only a rule that finished with code '0' but whose digit differs gets the message
            // naming the computed digit and code '1'; a '9' from the test above skips this.
            if ( l_retcode == K_RETCODE_OKAY  &&  w_prfzif != w_prfzif_eingabe )
            {
                String meldeText = "Richtig waere die Pruefziffer " + w_prfzif + " gewesen."  ;
                l_meldung = meldeText.ToCharArray();
            	l_retcode = K_RETCODE_PRFZIF;
            }
        }
        /// <summary>
        /// Wrapper that returns the code as a number, e.g. '1' → "01" → 1. The message buffer is
        /// local and is discarded.
        /// </summary>
        public int PruefKontonummer(String kontonr, String blz, String methode)
        {
            char[] _retcode = { ' ', ' ' };
            char[] _meldung = { ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ', ' ' };

            this.PRFZIF(kontonr, blz, methode, ref _retcode, ref _meldung);
            return Convert.ToInt32(new string(_retcode));
        }

        /// <summary>
        /// Check-mode entry point with a two-character code output; _retcode needs at least two
        /// elements. _meldung is replaced by a reference to l_meldung only when a message exists,
        /// so on success the caller's array stays as passed.
        /// </summary>
        public void PRFZIF(String _kontonr, String _blz, String _methode, ref char[] _retcode, ref char[] _meldung)
        {
            z_kontonr = _kontonr.ToCharArray();
            z_blz = _blz.ToCharArray();
            z_methode = _methode.ToArray();
            w_kontonr_neu = 0;
            prfzifi();
            // Non-empty only when some step stored a message, since prfzifi starts from an empty
            // array.
            i = (l_meldung.Count());
            if ( i > 0)
            {
                _meldung = l_meldung;
            }
            // l_retcode always holds one of the single-digit constants, so the first character is
            // always '0' and the second is the digit itself.
            _retcode[0] = Convert.ToChar(48 + (Convert.ToInt32(l_retcode.ToString()) / 10 ));
            _retcode[1] = Convert.ToChar(48 + (Convert.ToInt32(l_retcode.ToString()) % 10 ));
        }

        /// <summary>
        /// Check-mode entry point that copies the message into the caller's buffer. It returns
        /// l_retcode converted implicitly to int, which is its character code (48 for '0', 50 for
        /// '2') rather than the digit value.
        /// </summary>
        public int prfzifc(String _kontonr, String _blz, String _methode, Char[] _meldung)
        {
            z_kontonr = _kontonr.ToCharArray();
            z_blz = _blz.ToCharArray();
            z_methode = _methode.ToCharArray();
            w_kontonr_neu = 0;
            prfzifi();
            if ( _meldung != null )
                Array.Copy(l_meldung, _meldung, Math.Min(l_meldung.Length, _meldung.Length));
            return l_retcode;
        }

        /// <summary>
        /// Generation mode: runs the rule with w_kontonr_neu = 1, so most rules skip their fallback
        /// variants, then writes the computed digit into the slot named by w_prfzif_stelle.
        /// kontonr_neu needs at least eleven elements and receives ten digit characters followed by
        /// a '\0' terminator. Like prfzifc, it returns the character code of l_retcode.
        /// </summary>
        public int prfzif_neu(String kontonr, String blz, String methode, char[] kontonr_neu)
        {
            z_kontonr = kontonr.ToCharArray();
            z_blz = blz.ToCharArray();
            z_methode = methode.ToCharArray();
            w_kontonr_neu = 1;
            prfzifi();
            // A mismatch ('1') or the repeated-digit pattern ('9') still yields a usable digit, so
            // these become '0' once the digit is stored. Format, method and z_blz failures pass
            // through unchanged, and any other code becomes '2'.
            switch (l_retcode)
            {
                case K_RETCODE_OKAY    :
                case K_RETCODE_PRFZIF  :
                case K_RETCODE_SPENDE  :
                    l_kontonr[w_prfzif_stelle] = w_prfzif;
                    l_retcode = K_RETCODE_OKAY;
                    break;
                case K_RETCODE_KONTONR :
                    break;
                case K_RETCODE_METHODE :
                    break;
                case K_RETCODE_BLZ     :
                    break;
                default                :
                    l_retcode = K_RETCODE_KONTONR;
                    break;
            }
            // Outputs slots 1 to 10 and leaves out index 0; this runs on every path, including
            // after an error.
            for (i = 0; i < 10; i++) 
                kontonr_neu[i] = Convert.ToChar(l_kontonr[i+1] + 48);
            kontonr_neu[10] = Convert.ToChar(0);
            return l_retcode;
        }

        /// <summary>
        /// Modulus 11 finish used by most weighted rules: remainders 0 and 1 give digit 0, any
        /// other gives 11 minus the remainder, e.g. sum 29 → remainder 7 → digit 4. For remainders
        /// 2 to 10 this is already 1 to 9, so the final modulo 10 changes nothing. w_summe is
        /// overwritten on that path.
        /// </summary>
        private void z01_divide_11()
        {
        	w_rest = w_summe % 11;
            if ( w_rest == 0  ||  w_rest == 1 )
                w_prfzif = 0;
        	else
        	{
                w_summe = 11 - w_rest;
                w_prfzif = w_summe % 10;
        	}
        }

        /// <summary>
        /// Like z01_divide_11, except that remainder 1 is a failure: code '2' with a message.
        /// w_prfzif is left as it was on that path, so the outcome rests on l_retcode.
        /// </summary>
        private void z02_divide_11()
        {
        	w_rest = w_summe % 11;
            if ( w_rest == 0 )
                w_prfzif = 0;
            else
            	if ( w_rest == 1 )
            	{
                    l_meldung = "Die Kontonummer ist nicht verwendbar.".ToCharArray();
                    l_retcode = K_RETCODE_KONTONR;
            	}
        	    else
        	    {
                    w_summe = 11 - w_rest;
                    w_prfzif = w_summe % 10;
        	    }
        }

        /// <summary>
        /// Used by several rules when index 3 is 9. It first weighs indices 9 to 3 with 2 to 8; if
        /// that digit differs, it weighs indices 9 to 1 with 2 to 10. It does not test
        /// w_kontonr_neu, so the second attempt also runs in generation mode.
        /// </summary>
        private void y51_methode()
        {
            w_summe = l_kontonr[9] * 2 
                    + l_kontonr[8] * 3 
                    + l_kontonr[7] * 4 
                    + l_kontonr[6] * 5 
                    + l_kontonr[5] * 6
                    + l_kontonr[4] * 7
                    + l_kontonr[3] * 8;
            z01_divide_11();
            if ( w_prfzif !=  w_prfzif_eingabe )
            {
                w_summe = l_kontonr[9] * 2 
                        + l_kontonr[8] * 3 
                        + l_kontonr[7] * 4 
                        + l_kontonr[6] * 5 
                        + l_kontonr[5] * 6
                        + l_kontonr[4] * 7
                        + l_kontonr[3] * 8
                        + l_kontonr[2] * 9
                        + l_kontonr[1] * 10;
                z01_divide_11();
            }
        }

        /// <summary>
        /// Alternating weights 2 and 1 from index 9 leftwards, where each doubled digit adds its
        /// digit sum, e.g. 7 → 14 → 5. The digit is 10 minus the last digit of the total, with 10
        /// mapped to 0, so only index 9 = 7 gives digit 5. It adds onto the incoming w_summe, which
        /// lets uD1, uD4 and uE0 preset an offset and makes chained callers reset it first.
        /// </summary>
        private void u00_methode()
        {
            for ( i = 9; i >= 1; i -= 2)
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt % 10 
                        +  w_produkt / 10;
                // Index 1 is doubled but has no partner to its left, because index 0 is not part
                // of the sum.
                if ( i > 1 )
                    w_summe += l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Weights 3, 7, 1 repeating from index 9 leftwards with a mod 10 finish, e.g. total 43 →
        /// 7.
        /// </summary>
        private void u01_methode()
        {
            w_summe =  l_kontonr[9] * 3
                    +  l_kontonr[8] * 7
                    +  l_kontonr[7]
                    +  l_kontonr[6] * 3
                    +  l_kontonr[5] * 7
                    +  l_kontonr[4]
                    +  l_kontonr[3] * 3
                    +  l_kontonr[2] * 7
                    +  l_kontonr[1];
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Weights 2 to 9 from index 9 leftwards, restarting at 2 for index 1; z02_divide_11 makes
        /// remainder 1 a failure.
        /// </summary>
        private void u02_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 8
                    +  l_kontonr[2] * 9
                    +  l_kontonr[1] * 2;
            z02_divide_11();
        }

        /// <summary>
        /// Alternating weights 2 and 1 as in u00_methode, but doubled digits count whole, so 7 → 14
        /// adds 14. It also adds onto the incoming w_summe.
        /// </summary>
        private void u03_methode()
        {
            for ( i = 9; i >= 1; i -= 2)
            {
                w_summe += l_kontonr[i] * 2;
                if ( i > 1 )
                    w_summe += l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Weights 2 to 7 from index 9, restarting with 2, 3, 4 on indices 3 to 1; remainder 1
        /// fails via z02_divide_11.
        /// </summary>
        private void u04_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 2
                    +  l_kontonr[2] * 3
                    +  l_kontonr[1] * 4;
            z02_divide_11();
        }

        /// <summary>
        /// Weights 7, 3, 1 repeating from index 9 leftwards with a mod 10 finish.
        /// </summary>
        private void u05_methode()
        {
            w_summe =  l_kontonr[9] * 7
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7]
                    +  l_kontonr[6] * 7
                    +  l_kontonr[5] * 3
                    +  l_kontonr[4]
                    +  l_kontonr[3] * 7
                    +  l_kontonr[2] * 3
                    +  l_kontonr[1];
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Same weights as u04_methode, but remainder 1 gives digit 0 via z01_divide_11. Many rules
        /// reuse it as a fallback.
        /// </summary>
        private void u06_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 2
                    +  l_kontonr[2] * 3
                    +  l_kontonr[1] * 4;
            z01_divide_11();
        }

        /// <summary>
        /// Weights 2 to 10 over indices 9 to 1 with z02_divide_11, so remainder 1 fails.
        /// </summary>
        private void u07_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 8
                    +  l_kontonr[2] * 9
                    +  l_kontonr[1] * 10;
            z02_divide_11();
        }

        /// <summary>
        /// Numbers of at least 60000 (some digit among indices 1 to 5, or index 6 above 5) use
        /// u00_methode; smaller ones skip the check.
        /// </summary>
        private void u08_methode()
        {
            if (    l_kontonr[1] > 0
                ||  l_kontonr[2] > 0
                ||  l_kontonr[3] > 0
                ||  l_kontonr[4] > 0
                ||  l_kontonr[5] > 0
                ||  l_kontonr[6] > 5 )
                u00_methode();
            else
                u09_methode();
        }

        /// <summary>
        /// Accepts without calculation: the computed digit is the last digit, so it matches the
        /// default compared digit at index 10.
        /// </summary>
        private void u09_methode()
        {
            w_prfzif =  l_kontonr[10];
        }

        /// <summary>
        /// Weights 2 to 10 over indices 9 to 1; remainders 0 and 1 give 0.
        /// </summary>
        private void u10_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 8
                    +  l_kontonr[2] * 9
                    +  l_kontonr[1] * 10;
            z01_divide_11();
        }

        /// <summary>
        /// Weights as in u10_methode, except that remainder 1 yields digit 9.
        /// </summary>
        private void u11_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 8
                    +  l_kontonr[2] * 9
                    +  l_kontonr[1] * 10;
            w_rest = w_summe % 11;
            if ( w_rest == 0 )
                w_prfzif = 0;
            else if (w_rest == 1)
                w_prfzif = 9;
            else
            {
                w_summe = 11 - w_rest;
                w_prfzif = w_summe % 10;
            }
        }

        /// <summary>
        /// Checks the digit at index 8 over indices 2 to 7: indices 7, 5, 3 are doubled with digit
        /// sums and 6, 4, 2 are added plain. On a mismatch or zero sum in check mode with indices 1
        /// and 2 zero, the same scheme is repeated two places to the right, over indices 4 to 9
        /// against index 10. w_prfzif_stelle is not moved back, but prfzif_neu is the only reader
        /// and the retry never runs there.
        /// </summary>
        private void u13_methode()
        {
            for ( i = 7; i >= 2; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                // w_produkt / 10 % 10 equals w_produkt / 10 here, since a doubled digit is at most
                // 18.
                w_summe += w_produkt % 10 + w_produkt /  10 % 10 + l_kontonr[i-1];
            }
            w_quersum = w_summe;
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
            w_prfzif_eingabe = l_kontonr[8];
            w_prfzif_stelle  = 8;
            if ( w_prfzif != w_prfzif_eingabe  ||  w_quersum == 0 )
                if ( w_kontonr_neu == 0  &&  l_kontonr[1] == 0  &&  l_kontonr[2] == 0 )
                {
                    w_summe = 0;
                    for ( i = 9; i >= 4; i -= 2 )
                    {
                        w_produkt = l_kontonr[i] * 2;
                        w_summe += w_produkt % 10 + w_produkt /  10 % 10 + l_kontonr[i-1];
                    }
                    w_summe = 10 - w_summe % 10;
                    w_prfzif = w_summe % 10;
                    w_prfzif_eingabe  =  l_kontonr[10];
                }
        }

        /// <summary>
        /// Weights 2 to 7 over indices 9 to 4 with z02_divide_11; indices 1 to 3 are ignored.
        /// </summary>
        private void u14_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7;
            z02_divide_11();
        }

        /// <summary>
        /// Weights 2 to 5 over indices 9 to 6; indices 1 to 5 are ignored.
        /// </summary>
        private void u15_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5;
            z01_divide_11();
        }

        /// <summary>
        /// Weights as in u04_methode. Remainder 1 makes the digit equal index 9, so such numbers
        /// pass only when their last two digits match.
        /// </summary>
        private void u16_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 2
                    +  l_kontonr[2] * 3
                    +  l_kontonr[1] * 4;
            w_rest = w_summe % 11;
            if ( w_rest == 0 )
                w_prfzif = 0;
            else if (w_rest == 1)
                w_prfzif = l_kontonr[9];
            else
            {
                w_summe = 11 - w_rest;
                w_prfzif = w_summe % 10;
            }
        }

        /// <summary>
        /// Checks index 8: indices 3, 5, 7 are doubled with digit sums and their left neighbours 2,
        /// 4, 6 added plain. The total minus 1 is taken mod 11 and subtracted from 10, e.g. total
        /// 25 → 24 mod 11 = 2 → digit 8. With all six digits zero, C# gives -1 % 11 = -1, which
        /// yields 11 and digit 1.
        /// </summary>
        private void u17_methode()
        {
            for ( i = 3; i <= 7; i+= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt % 10 + w_produkt /  10 +l_kontonr[i-1];
            }
            w_rest = (w_summe - 1) % 11;
            w_summe = 10 - w_rest;
            w_prfzif = w_summe % 10;
            w_prfzif_eingabe = l_kontonr[8];
            w_prfzif_stelle  = 8;
        }

        /// <summary>
        /// Weights 3, 9, 7, 1 repeating from index 9 leftwards with a mod 10 finish.
        /// </summary>
        private void u18_methode()
        {
            w_summe =  l_kontonr[9] * 3
                    +  l_kontonr[8] * 9
                    +  l_kontonr[7] * 7
                    +  l_kontonr[6]
                    +  l_kontonr[5] * 3
                    +  l_kontonr[4] * 9
                    +  l_kontonr[3] * 7
                    +  l_kontonr[2]
                    +  l_kontonr[1] * 3;
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Weights 2 to 9 over indices 9 to 2 and 1 on index 1, with z01_divide_11.
        /// </summary>
        private void u19_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 8
                    +  l_kontonr[2] * 9
                    +  l_kontonr[1];
            z01_divide_11();
        }

        /// <summary>
        /// Weights 2 to 9 over indices 9 to 2 and 3 on index 1, with z01_divide_11.
        /// </summary>
        private void u20_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 8
                    +  l_kontonr[2] * 9
                    +  l_kontonr[1] * 3;
            z01_divide_11();
        }

        /// <summary>
        /// Alternating weights 2 and 1 with digit sums of the doubled digits. The total is then
        /// reduced to its digit sum until one digit remains, and the digit is 10 minus that, mod
        /// 10, e.g. 38 → 11 → 2 → 8. It adds onto the incoming w_summe.
        /// </summary>
        private void u21_methode()
        {
            for ( i = 9; i >= 1; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt % 10 + w_produkt / 10 %10;
                if ( i > 1 )
                    w_summe += l_kontonr[i-1];
            }
            // Starting from zero the total is at most 81, so four digit places are more than
            // enough.
            while (w_summe >= 10)
                w_summe =  w_summe % 10 + w_summe / 10 % 10 + w_summe / 100 % 10 + w_summe / 1000 %10;
            w_summe = 10 - w_summe;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Alternating weights 3 and 1 from index 9. Only the units digit of each tripled digit
        /// counts (7 → 21 adds 1), while plain digits add whole.
        /// </summary>
        private void u22_methode()
        {
            for ( i = 9; i >= 1; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 3;
                w_summe +=  w_produkt % 10;
                if ( i > 1 )
                    w_summe += l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Checks index 7 with weights 2 to 7 over indices 6 to 1; indices 8 to 10 are not weighed.
        /// Remainder 1 makes the digit equal index 6.
        /// </summary>
        private void u23_methode()
        {
            w_summe =  l_kontonr[6] * 2
                    +  l_kontonr[5] * 3
                    +  l_kontonr[4] * 4
                    +  l_kontonr[3] * 5
                    +  l_kontonr[2] * 6
                    +  l_kontonr[1] * 7;
            w_rest = w_summe % 11;
            if ( w_rest == 0 )
                w_prfzif = 0;
            else
                if (w_rest == 1)
                    w_prfzif = l_kontonr[6];
                else
                {
                    w_summe = 11 - w_rest;
                    w_prfzif = w_summe % 10;
                }
            w_prfzif_eingabe = l_kontonr[7];
            w_prfzif_stelle  = 7;
        }

        /// <summary>
        /// Picks a start index from index 1: 9 gives 4 and requires a nonzero index 4, 3 to 6 give
        /// 2, anything else gives 1. From there it skips leading zeros and cycles weights 1, 2, 3
        /// up to index 9, adding (digit × weight + weight) mod 11 each time; the digit is the total
        /// mod 10. Example: digits 5 then 7 → 6 + (16 mod 11 = 5) = 11 → digit 1.
        /// </summary>
        private void u24_methode()
        {
            if ( l_kontonr[1] == 9 )
            {
                i = 4;
                if ( l_kontonr[4] == 0 )
                {
                    l_meldung = "Die Kontonummer ist formal ungueltig.".ToCharArray();
                    l_retcode = K_RETCODE_KONTONR;
                    return;
                }
            }
            else if ( l_kontonr[1] >= 3  &&  l_kontonr[1] <= 6 )
                i = 2;
            else
                i = 1;
            for(;i <= 9  &&  l_kontonr[i] == 0; i++);
            // j restarts at weight 1 on the first nonzero digit, so leading zeros do not shift the
            // cycle.
            for ( j = 1; i <= 9; i++ )
            {
                w_produkt =  l_kontonr[i] * j + j;
                w_rest = w_produkt % 11;
                w_summe += w_rest;
                if ( j == 1 )
                    j = 2;
                else
                    if ( j == 2)
                        j = 3;
                    else
                        j = 1;
            }
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Requires index 1 to be 0 and weighs indices 9 to 2 with 2 to 9. Remainder 1 gives digit
        /// 0, but only when index 2 is 8 or 9; otherwise the code is '2'.
        /// </summary>
        private void u25_methode()
        {
            if ( l_kontonr[1] > 0 )
            {
                l_meldung = "Die 1.Stelle Kontonr ist nicht 0.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 8
                    +  l_kontonr[2] * 9
                    ;
            w_rest = w_summe % 11;
            if ( w_rest == 0 )
                w_prfzif = 0;
            else
                if (w_rest == 1)
                {
                    w_prfzif = 0;
                    if ( l_kontonr[2] != 8  &&  l_kontonr[2] != 9 )
                    {
                        l_meldung = "Die Kontonummer ist nicht verwendbar.".ToCharArray();
                        l_retcode = K_RETCODE_KONTONR;
                    }
                }
                else
                {
                    w_summe = 11 - w_rest;
                    w_prfzif = w_summe % 10;
                }

        }

        /// <summary>
        /// When indices 1 and 2 are zero, weighs indices 9 to 3 with 2 to 7 and then 2, against
        /// index 10. Otherwise the same weights apply two places to the left, indices 7 to 1
        /// against index 8.
        /// </summary>
        private void u26_methode()
        {
            if ( l_kontonr[1] == 0  &&  l_kontonr[2] == 0)
            {
                w_summe =  l_kontonr[9] * 2
                        +  l_kontonr[8] * 3
                        +  l_kontonr[7] * 4
                        +  l_kontonr[6] * 5
                        +  l_kontonr[5] * 6
                        +  l_kontonr[4] * 7
                        +  l_kontonr[3] * 2;
            }
            else
            {
                w_summe =  l_kontonr[7] * 2
                        +  l_kontonr[6] * 3
                        +  l_kontonr[5] * 4
                        +  l_kontonr[4] * 5
                        +  l_kontonr[3] * 6
                        +  l_kontonr[2] * 7
                        +  l_kontonr[1] * 2;
                    w_prfzif_eingabe = l_kontonr[8];
                    w_prfzif_stelle  = 8;
            }
            z01_divide_11();
        }

        /// <summary>
        /// Index 1 zero selects u00_methode, anything else u29_methode. u29_methode adds onto
        /// w_summe, which is zero from prfzifi or reset by uD3_methode.
        /// </summary>
        private void u27_methode()
        {
            if ( l_kontonr[1] == 0 )
                u00_methode();
            else
                u29_methode();
        }

        /// <summary>
        /// Weights 2 to 8 over indices 7 to 1, compared with index 8; indices 9 and 10 are not
        /// weighed.
        /// </summary>
        private void u28_methode()
        {
            w_summe =  l_kontonr[7] * 2
                    +  l_kontonr[6] * 3
                    +  l_kontonr[5] * 4
                    +  l_kontonr[4] * 5
                    +  l_kontonr[3] * 6
                    +  l_kontonr[2] * 7
                    +  l_kontonr[1] * 8
                    ;
            z01_divide_11();
            w_prfzif_eingabe = l_kontonr[8];
            w_prfzif_stelle  = 8;
        }

        /// <summary>
        /// For each of indices 1 to 9, adds the character of one of four ten-character strings at
        /// the index given by that digit. Indices 9, 5, 1 use the first string, 8 and 4 the second,
        /// 7 and 3 the third, and 6 and 2 the fourth, whose characters equal their own index, so a
        /// 4 at index 6 adds 4. The total is added onto the incoming w_summe.
        /// </summary>
        private void u29_methode()
        {
            w_transf = "0159374826";
            // Subtracting 48 turns each looked-up character into its digit value.
            w_summe +=  w_transf[l_kontonr[9]] - 48
                    +   w_transf[l_kontonr[5]] - 48
                    +   w_transf[l_kontonr[1]] - 48;
            w_transf = "0176983254";
            w_summe +=  w_transf[l_kontonr[8]] - 48
                    +   w_transf[l_kontonr[4]] - 48;
            w_transf = "0184629573";
            w_summe +=  w_transf[l_kontonr[7]] - 48
                    +   w_transf[l_kontonr[3]] - 48;
            w_transf = "0123456789";
            w_summe +=  w_transf[l_kontonr[6]] - 48
                    +   w_transf[l_kontonr[2]] - 48;
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Weights 2, 1, 2, 1 on indices 9 to 6 and 2 on index 1; indices 2 to 5 are ignored.
        /// </summary>
        private void u30_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8]
                    +  l_kontonr[7] * 2
                    +  l_kontonr[6]
                    +  l_kontonr[1] * 2
                    ;
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Weights 9 down to 1 over indices 9 to 1. The digit is the remainder itself, with
        /// remainder 10 mapped to 0, e.g. total 47 → 3.
        /// </summary>
        private void u31_methode()
        {
            w_summe =  l_kontonr[9] * 9
                    +  l_kontonr[8] * 8
                    +  l_kontonr[7] * 7
                    +  l_kontonr[6] * 6
                    +  l_kontonr[5] * 5
                    +  l_kontonr[4] * 4
                    +  l_kontonr[3] * 3
                    +  l_kontonr[2] * 2
                    +  l_kontonr[1];
            w_rest = w_summe % 11;
            if ( w_rest == 0  ||  w_rest == 10 )
                w_prfzif = 0;
            else
                w_prfzif = w_rest % 10;
        }

        /// <summary>
        /// Weights 2 to 7 over indices 9 to 4, ignoring indices 1 to 3; often the first attempt
        /// before u33_methode.
        /// </summary>
        private void u32_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7;
            z01_divide_11();
        }

        /// <summary>
        /// Weights 2 to 6 over indices 9 to 5. The total is kept in w_quersum so callers can retry
        /// it with modulus 7.
        /// </summary>
        private void u33_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6;
            w_quersum = w_summe;
            z01_divide_11();
        }

        /// <summary>
        /// Weights 2, 4, 8, 5, 10, 9, 7 over indices 7 to 1, compared with index 8.
        /// </summary>
        private void u34_methode()
        {
            w_summe =  l_kontonr[7] * 2
                    +  l_kontonr[6] * 4
                    +  l_kontonr[5] * 8
                    +  l_kontonr[4] * 5
                    +  l_kontonr[3] * 10
                    +  l_kontonr[2] * 9
                    +  l_kontonr[1] * 7;
            z01_divide_11();
            w_prfzif_eingabe = l_kontonr[8];
            w_prfzif_stelle  = 8;
        }

        /// <summary>
        /// Weights 2 to 10, and the digit is the remainder itself. Remainder 10 passes only when
        /// indices 9 and 10 are equal, by copying the compared digit. Otherwise the rule sets code
        /// '1' itself ('2' in generation mode) and leaves w_prfzif unchanged.
        /// </summary>
        private void u35_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 8
                    +  l_kontonr[2] * 9
                    +  l_kontonr[1] * 10
                    ;
            w_rest = w_summe % 11;
            // Remainder 10 has no single-digit form, so it is handled on its own.
            if ( w_rest == 10 )
                if ( l_kontonr[9] == l_kontonr[10] )
                    w_prfzif = w_prfzif_eingabe;
                else
                {
                    l_retcode = K_RETCODE_PRFZIF;
                    if ( w_kontonr_neu != 0 )
                        l_retcode = K_RETCODE_KONTONR;
                }
            else
                w_prfzif = w_rest % 10;
        }

        /// <summary>
        /// Weights 2, 4, 8, 5 over indices 9 to 6. u37 to u40 extend the same sequence with 10, 9,
        /// 7, 3, 6 over more digits.
        /// </summary>
        private void u36_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 4
                    +  l_kontonr[7] * 8
                    +  l_kontonr[6] * 5
                    ;
            z01_divide_11();
        }

        /// <summary>
        /// As u36_methode plus weight 10 on index 5.
        /// </summary>
        private void u37_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 4
                    +  l_kontonr[7] * 8
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 10
                    ;
            z01_divide_11();
        }

        /// <summary>
        /// As u37_methode plus weight 9 on index 4.
        /// </summary>
        private void u38_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 4
                    +  l_kontonr[7] * 8
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 10
                    +  l_kontonr[4] * 9
                    ;
            z01_divide_11();
        }

        /// <summary>
        /// As u38_methode plus weight 7 on index 3.
        /// </summary>
        private void u39_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 4
                    +  l_kontonr[7] * 8
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 10
                    +  l_kontonr[4] * 9
                    +  l_kontonr[3] * 7
                    ;
            z01_divide_11();
        }

        /// <summary>
        /// The full sequence 2, 4, 8, 5, 10, 9, 7, 3, 6 over indices 9 to 1.
        /// </summary>
        private void u40_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 4
                    +  l_kontonr[7] * 8
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 10
                    +  l_kontonr[4] * 9
                    +  l_kontonr[3] * 7
                    +  l_kontonr[2] * 3
                    +  l_kontonr[1] * 6
                    ;
            z01_divide_11();
        }

        /// <summary>
        /// Alternating weights as in u00_methode. When index 4 is 9, only indices 4 to 9 count: the
        /// loop stops after doubling index 5 and adding index 4.
        /// </summary>
        private void u41_methode()
        {
            if ( l_kontonr[4] == 9 )
                j = 5;
            else
                j = 1;
            for (i = 9; i >= j; i -= 2)
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt % 10
                        + w_produkt / 10;
                if (i > 1)
                    w_summe+= l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Weights 2 to 9 over indices 9 to 2; index 1 is ignored.
        /// </summary>
        private void u42_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 8
                    +  l_kontonr[2] * 9
                    ;
            z01_divide_11();
        }

        /// <summary>
        /// Weights 1 to 9 over indices 9 to 1 with a mod 10 finish, e.g. total 37 → 3.
        /// </summary>
        private void u43_methode()
        {
            w_summe =  l_kontonr[9]
                    +  l_kontonr[8] * 2
                    +  l_kontonr[7] * 3
                    +  l_kontonr[6] * 4
                    +  l_kontonr[5] * 5
                    +  l_kontonr[4] * 6
                    +  l_kontonr[3] * 7
                    +  l_kontonr[2] * 8
                    +  l_kontonr[1] * 9
                    ;
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Weights 2, 4, 8, 5, 10 over indices 9 to 5, with each product reduced mod 11 before
        /// adding, e.g. 9 × 10 = 90 → 2. It adds onto the incoming w_summe.
        /// </summary>
        private void u44_methode()
        {
            w_produkt  = l_kontonr[5] * 10;
            w_rest    =  w_produkt % 11;
            w_summe   +=  w_rest;
            w_produkt  =  l_kontonr[6] *  5;
            w_rest    =  w_produkt % 11;
            w_summe   +=  w_rest;
            w_produkt  =  l_kontonr[7] *  8;
            w_rest    =  w_produkt % 11;
            w_summe   +=  w_rest;
            w_produkt  =  l_kontonr[8] *  4;
            w_rest    =  w_produkt % 11;
            w_summe   +=  w_rest;
            w_produkt  =  l_kontonr[9] *  2;
            w_rest    =  w_produkt % 11;
            w_summe   +=  w_rest;
            z01_divide_11();
        }

        /// <summary>
        /// Index 1 zero or index 5 equal to 1 skips the check; everything else uses u00_methode.
        /// </summary>
        private void u45_methode()
        {
            if ( l_kontonr[1] == 0  ||  l_kontonr[5] == 1 )
                u09_methode();
            else
                u00_methode();
        }

        /// <summary>
        /// Weights 2 to 6 over indices 7 to 3, compared with index 8.
        /// </summary>
        private void u46_methode()
        {
            w_summe =   l_kontonr[7] * 2
                    +   l_kontonr[6] * 3
                    +   l_kontonr[5] * 4
                    +   l_kontonr[4] * 5
                    +   l_kontonr[3] * 6
                    ;
            z01_divide_11();
            w_prfzif_eingabe = l_kontonr[8];
            w_prfzif_stelle  = 8;
        }

        /// <summary>
        /// Weights 2 to 6 over indices 8 to 4, compared with index 9.
        /// </summary>
        private void u47_methode()
        {
            w_summe =   l_kontonr[8] * 2
                    +   l_kontonr[7] * 3
                    +   l_kontonr[6] * 4
                    +   l_kontonr[5] * 5
                    +   l_kontonr[4] * 6
                    ;
            z01_divide_11();
            w_prfzif_eingabe = l_kontonr[9];
            w_prfzif_stelle  = 9;
        }

        /// <summary>
        /// Weights 2 to 7 over indices 8 to 3, compared with index 9.
        /// </summary>
        private void u48_methode()
        {
            w_summe =   l_kontonr[8] * 2
                    +   l_kontonr[7] * 3
                    +   l_kontonr[6] * 4
                    +   l_kontonr[5] * 5
                    +   l_kontonr[4] * 6
                    +   l_kontonr[3] * 7
                    ;
            z01_divide_11();
            w_prfzif_eingabe = l_kontonr[9];
            w_prfzif_stelle  = 9;
        }

        /// <summary>
        /// u00_methode, then u01_methode on a mismatch in check mode; u01_methode assigns the sum,
        /// so no reset is needed.
        /// </summary>
        private void u49_methode()
        {
            u00_methode();
            if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                u01_methode();
        }

        /// <summary>
        /// First weighs indices 6 to 1 with 2 to 7 against index 7. That result stands if it
        /// matches, in generation mode, or when any of indices 1 to 3 is nonzero. Otherwise the
        /// number is read as shifted three places and indices 9 to 4 are weighed against index 10.
        /// </summary>
        private void u50_methode()
        {
            w_summe =   l_kontonr[6] * 2
                    +   l_kontonr[5] * 3
                    +   l_kontonr[4] * 4
                    +   l_kontonr[3] * 5
                    +   l_kontonr[2] * 6
                    +   l_kontonr[1] * 7
                    ;
            z01_divide_11();
            if ( w_prfzif == l_kontonr[7]  ||  w_kontonr_neu != 0  ||
                l_kontonr[1] > 0  ||  l_kontonr[2] > 0  ||  l_kontonr[3] > 0)
            {
                w_prfzif_eingabe = l_kontonr[7];
                w_prfzif_stelle  = 7;
            }
            else
            {
                w_summe =   l_kontonr[9] * 2
                        +   l_kontonr[8] * 3
                        +   l_kontonr[7] * 4
                        +   l_kontonr[6] * 5
                        +   l_kontonr[5] * 6
                        +   l_kontonr[4] * 7
                        ;
                z01_divide_11();
            }
        }

        /// <summary>
        /// Index 3 equal to 9 selects y51_methode. Otherwise the rule tries u32_methode, then
        /// u33_methode, then modulus 7 on the u33 total.
        /// </summary>
        private void u51_methode()
        {
            if ( l_kontonr[3] == 9 )
                y51_methode();
            else
            {
                u32_methode();
                // A match, or generation mode, ends the rule with the first digit.
                if (    w_prfzif ==  w_prfzif_eingabe
                    ||  w_kontonr_neu != 0 )
                    return;
                u33_methode();
                if ( w_prfzif !=  w_prfzif_eingabe )
                {
                    // Reuses the u33 total: remainder 0 gives 0, otherwise 7 minus the remainder,
                    // e.g. 30 → 2 → 5.
                    w_rest = w_quersum % 7;
                    if ( w_rest == 0 )
                        w_prfzif = 0;
                    else
                    {
                        w_summe = 7 - w_rest;
                        w_prfzif = w_summe % 10;
                    }
                }
            }
        }

        /// <summary>
        /// Index 1 equal to 9 uses u20_methode. Otherwise the rule builds a twelve-digit value in
        /// w_zwi from the digits after index 4, index 3 and four characters of z_blz, and accepts
        /// the number only when adding the index 4 digit at its slot weight gives remainder 10. The
        /// computed digit is then set to the last digit so prfzifi sees a match; the decision is
        /// the remainder test.
        /// </summary>
        private void u52_methode()
        {
            // w2[j] equals the weight the w_zwi slot j + 2 receives below, e.g. w2[10] = 2 for
            // w_zwi[12] and w2[4] = 7 for w_zwi[6]. Adding w2[j] times index 4 after the first
            // remainder therefore gives the same mod 11 result as placing index 4 in that zeroed
            // slot.
            int[] w2 = { 0, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };

            if ( l_kontonr[1] == 9 )
            {
                u20_methode();
                return;
            }
            // Only the first character is tested; the lookups below read indices 4 to 7 of z_blz,
            // so it needs at least eight characters.
            if ( z_blz[0] <= '0' )
            {
                l_meldung = "Bitte Bankleitzahl eingeben.".ToCharArray();
                l_retcode = K_RETCODE_BLZ;
                return;
            }
            // A fresh array keeps slots from an earlier call out of the sum.
            w_zwi = new int[14];
            // i stops at the first nonzero digit from index 5 on, or at 11 when indices 5 to 10
            // are all zero. Since i ≥ 5, j ≥ 4 after the copy, so j - 3 never drops below 1.
            for ( i = 5; i <= 10 && l_kontonr[i] == 0; i++ );
            // Copies the significant digits right-aligned to w_zwi[12]; afterwards j = i - 1.
            for ( j = 10; j >= i; j--)
                w_zwi[j+2] = l_kontonr[j];
            w_zwi[j+2] = 0;
            w_zwi[j+1] = l_kontonr[3];
            // Each character of z_blz becomes its digit value; a non-digit character makes
            // Convert.ToInt32 throw.
            w_zwi[j+0] = Convert.ToInt32(z_blz[7].ToString());
            w_zwi[j-1] = Convert.ToInt32(z_blz[6].ToString());
            w_zwi[j-2] = Convert.ToInt32(z_blz[5].ToString());
            w_zwi[j-3] = Convert.ToInt32(z_blz[4].ToString());

            w_summe = w_zwi[12] * 2
                    + w_zwi[11] * 4
                    + w_zwi[10] * 8
                    + w_zwi[9] * 5
                    + w_zwi[8] * 10
                    + w_zwi[7] * 9
                    + w_zwi[6] * 7
                    + w_zwi[5] * 3
                    + w_zwi[4] * 6
                    + w_zwi[3] * 1
                    + w_zwi[2] * 2
                    + w_zwi[1] * 4;

            w_rest = w_summe % 11;
            w_summe = w_rest + w2[j] * l_kontonr[4];
            w_rest = w_summe % 11;
            if ( w_rest != 10 )
            {
                l_meldung = "Die Kontonummer ist nicht verwendbar.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            w_prfzif = l_kontonr[10];
        }

        /// <summary>
        /// Same procedure as u52_methode with a different layout of the inserted values: index 2
        /// next to the digits, then z_blz[7], index 3, z_blz[5] and z_blz[4]. The slot at j + 2
        /// stays zero from the fresh array and is again weighted by w2[j] for index 4.
        /// </summary>
        private void u53_methode()
        {
            int[] w2 = { 0, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };

            if ( l_kontonr[1] == 9 )
            {
                u20_methode();
                return;
            }
            if ( z_blz[0] <= '0' )
            {
                l_meldung = "Bitte Bankleitzahl eingeben.".ToCharArray();
                l_retcode = K_RETCODE_BLZ;
                return;
            }
            w_zwi = new int[14];
            for ( i = 5; i <= 10 && l_kontonr[i] == 0; i++ );
            for ( j = 10; j >= i; j--)
                w_zwi[j+2] = l_kontonr[j];
            w_zwi[j+1] = l_kontonr[2];
            // Subtracting 48 gives the character's digit value, and that value is stored in the
            // int slot.
            w_zwi[j+0] = Convert.ToChar(z_blz[7] - 48);
            w_zwi[j-1] = l_kontonr[3];
            w_zwi[j-2] = Convert.ToChar(z_blz[5] - 48);
            w_zwi[j-3] = Convert.ToChar(z_blz[4] - 48);

            w_summe = w_zwi[12] * 2
                    + w_zwi[11] * 4
                    + w_zwi[10] * 8
                    + w_zwi[9] * 5
                    + w_zwi[8] * 10
                    + w_zwi[7] * 9
                    + w_zwi[6] * 7
                    + w_zwi[5] * 3
                    + w_zwi[4] * 6
                    + w_zwi[3] * 1
                    + w_zwi[2] * 2
                    + w_zwi[1] * 4;

            w_rest = w_summe % 11;
            w_summe = w_rest + w2[j] * l_kontonr[4];
            w_rest = w_summe % 11;
            if ( w_rest != 10 )
            {
                l_meldung = "Die Kontonummer ist nicht verwendbar.".ToArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            w_prfzif = l_kontonr[10];
        }

        /// <summary>
        /// Requires indices 1 and 2 to be 4 and 9, then weighs indices 9 to 3 with 2 to 7 and 2.
        /// Remainders 0 and 1 fail outright; otherwise the digit is 11 minus the remainder.
        /// </summary>
        private void u54_methode()
        {
            if ( l_kontonr[1] != 4  ||  l_kontonr[2] != 9 )
            {
                l_meldung = "Die Kontonummer ist formal ungueltig.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            w_summe =   l_kontonr[9] * 2
                    +   l_kontonr[8] * 3
                    +   l_kontonr[7] * 4
                    +   l_kontonr[6] * 5
                    +   l_kontonr[5] * 6
                    +   l_kontonr[4] * 7
                    +   l_kontonr[3] * 2;
            w_rest = w_summe % 11;
            if ( w_rest <  2 )
            {
                l_meldung = "Die Kontonummer ist nicht verwendbar.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            w_summe = 11 - w_rest;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Weights 2 to 8 over indices 9 to 3, then 7 and 8 on indices 2 and 1, with z01_divide_11.
        /// </summary>
        private void u55_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 8
                    +  l_kontonr[2] * 7
                    +  l_kontonr[1] * 8;
            z01_divide_11();
        }

        /// <summary>
        /// Weights as in u04_methode, and the digit is 11 minus the remainder. Values 10 and 11 are
        /// allowed only when index 1 is 9, mapped to 7 and 8; otherwise the code is '2'.
        /// </summary>
        private void u56_methode()
        {
            w_summe =  l_kontonr[9] * 2
                    +  l_kontonr[8] * 3
                    +  l_kontonr[7] * 4
                    +  l_kontonr[6] * 5
                    +  l_kontonr[5] * 6
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 2
                    +  l_kontonr[2] * 3
                    +  l_kontonr[1] * 4;
            w_rest = w_summe % 11;
            w_summe = 11 - w_rest;
            // Remainder 1 gives 10 and remainder 0 gives 11 here.
            if ( w_summe == 10  ||  w_summe == 11 )
                if ( l_kontonr[1] == 9 )
                    if ( w_summe == 10 )
                        w_prfzif = 7;
                    else
                        w_prfzif = 8;
                else
                {
                    l_meldung = "Die Kontonummer ist nicht verwendbar.".ToCharArray();
                    l_retcode = K_RETCODE_KONTONR;
                }
            else
                w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Alternating weights 1 and 2 from index 1 rightwards over indices 1 to 9, with doubled
        /// digits counted by digit sum; index 9 enters with weight 1 before the loop.
        /// </summary>
        private void u57_methode_1()
        {
            w_summe =  l_kontonr[9];
            for ( i = 2; i < 9; i+= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt % 10 + w_produkt /  10 + l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Moves the compared digit to index 3 and weighs the other nine digits while skipping it:
        /// 10, 8, 6, 4, 1 are added plain and 9, 7, 5, 2 doubled with digit sums.
        /// </summary>
        private void u57_methode_2()
        {
            w_prfzif_eingabe =  l_kontonr[3];
            w_prfzif_stelle  =  3;
            w_summe =  l_kontonr[10]
                    +  l_kontonr[8]
                    +  l_kontonr[6]
                    +  l_kontonr[4]
                    +  l_kontonr[1];
            w_produkt = l_kontonr[9] * 2;
            w_summe += w_produkt % 10 + w_produkt /  10;
            w_produkt = l_kontonr[7] * 2;
            w_summe += w_produkt % 10 + w_produkt /  10;
            w_produkt = l_kontonr[5] * 2;
            w_summe += w_produkt % 10 + w_produkt /  10;
            w_produkt = l_kontonr[2] * 2;
            w_summe += w_produkt % 10 + w_produkt /  10;
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Accepts when indices 3 and 4, read as a number, are 1 to 12 and indices 7 to 9 read
        /// below 500, or when all eleven slots equal the fixed sequence KO; anything else gets code
        /// '2'. Acceptance copies the compared digit.
        /// </summary>
        private void u57_methode_4()
        {
            int[] KO = { 0, 0, 1, 8, 5, 1, 2, 5, 4, 3, 4 };
            w_summe =  l_kontonr[3] * 10 + l_kontonr[4];
            w_quersum             =  l_kontonr[7] * 100
                                  +  l_kontonr[8] * 10 + l_kontonr[9];
            // Here w_summe and w_quersum hold the two- and three-digit numbers, not weighted sums.
            if ( (w_summe > 0 &&  w_summe <  13  && w_quersum <  500) ||
                  l_kontonr.SequenceEqual(KO) )
                w_prfzif  =  w_prfzif_eingabe;
            else
            {
                l_meldung = "Die Kontonummer ist ungueltig.".ToArray();
                l_retcode = K_RETCODE_KONTONR;
            }
        }

        /// <summary>
        /// Splits by the first two digits read as a number. 0 fails, values below 32 go to
        /// u57_methode_4, and the listed values plus the all-7 or all-8 runs are accepted
        /// unchecked. A second list goes to u57_methode_1 and everything else to u57_methode_2;
        /// e.g. 78 lies in 75 to 82 and uses u57_methode_1.
        /// </summary>
        private void u57_methode()
        {
            w_summe =  l_kontonr[1] * 10 + l_kontonr[2];
            if ( w_summe == 0 )
            {
                l_meldung = "Die Kontonummer ist ungueltig.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            if ( w_summe <  32 )
                u57_methode_4();
            else
            {
                // The runs of sevens and eights require indices 1 to 6 to be all equal.
                if ( w_summe == 40  ||  w_summe == 50 || 
                     w_summe == 91  ||  w_summe == 99 ||
                    (l_kontonr[1] == 7  &&  l_kontonr[2] == 7  &&
                     l_kontonr[3] == 7  &&  l_kontonr[4] == 7  &&
                     l_kontonr[5] == 7  &&  l_kontonr[6] == 7)   ||
                    (l_kontonr[1] == 8  &&  l_kontonr[2] == 8  &&
                     l_kontonr[3] == 8  &&  l_kontonr[4] == 8  &&
                     l_kontonr[5] == 8  &&  l_kontonr[6] == 8) )
                    w_prfzif = w_prfzif_eingabe;
                else
                    if ( w_summe == 51 || w_summe == 55  || w_summe == 61  ||
                         w_summe == 64 || w_summe == 65  || w_summe == 66  ||
                         w_summe == 70 || w_summe == 73  || w_summe == 88  ||
                         w_summe == 94 || w_summe == 95  || (w_summe > 74  &&
                         w_summe < 83))
                        u57_methode_1();
                    else
                        u57_methode_2();
            }
        }

        /// <summary>
        /// Rejects numbers whose indices 1 to 5 are all zero, then weighs indices 9 to 5 with 2 to
        /// 6 using z02_divide_11.
        /// </summary>
        private void u58_methode()
        {
            if ( l_kontonr[5] == 0  &&  l_kontonr[4] == 0  &&
                 l_kontonr[3] == 0  &&  l_kontonr[2] == 0  &&
                 l_kontonr[1] == 0 )
            {
                l_meldung = "Die Kontonummer ist formal ungueltig.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            w_summe = l_kontonr[9] * 2 + l_kontonr[8] * 3 + l_kontonr[7] * 4 +
                      l_kontonr[6] * 5 + l_kontonr[5] * 6;
            z02_divide_11();
        }

        /// <summary>
        /// Numbers with indices 1 and 2 zero are accepted unchecked; others use u00_methode.
        /// </summary>
        private void u59_methode()
        {
            if ( l_kontonr[1] > 0  ||  l_kontonr[2] > 0 )
                u00_methode();
            else
                u09_methode();
        }

        /// <summary>
        /// Alternating weights over indices 3 to 9 only: 9, 7, 5, 3 doubled with digit sums and 8,
        /// 6, 4 plain; indices 1 and 2 are ignored.
        /// </summary>
        private void u60_methode()
        {
            for ( i = 9; i >= 3; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt %10 + (w_produkt / 10) %10;
                if ( i > 3)
                    w_summe += l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Checks index 8 with 7, 5, 3, 1 doubled and 6, 4, 2 plain. When index 9 is 8, index 9 is
        /// also added plain and index 10 doubled.
        /// </summary>
        private void u61_methode()
        {
            if ( l_kontonr[9] == 8 )
            {
                w_produkt = l_kontonr[10] * 2;
                w_summe += l_kontonr[9] +  w_produkt % 10 + (w_produkt / 10) %10;
            }
            for ( i = 7; i >= 1; i -=  2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt %10 + (w_produkt / 10) %10;
                if ( i > 1 )
                    w_summe += l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
            w_prfzif_eingabe = l_kontonr[8];
            w_prfzif_stelle  = 8;
        }
        /// <summary>
        /// Checks index 8 with 7, 5, 3 doubled and 6, 4 plain; indices 1, 2, 9 and 10 are ignored.
        /// </summary>
        private void u62_methode()
        {
            for ( i = 7; i >= 3; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt %10 + (w_produkt / 10) %10;
                if ( i > 3)
                    w_summe += l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
            w_prfzif_eingabe = l_kontonr[8];
            w_prfzif_stelle  = 8;
        }

        /// <summary>
        /// Requires index 1 to be 0 and checks index 8 with 7, 5, 3 doubled and 6, 4, 2 plain. On a
        /// mismatch or zero sum with indices 2 and 3 zero, the sum is repeated two places to the
        /// right over indices 4 to 9, against index 10. This rule does not test w_kontonr_neu.
        /// </summary>
        private void u63_methode()
        {
            if ( l_kontonr[1] > 0 )
            {
                l_meldung = "Die 1.Stelle Kontonr ist nicht 0.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            for ( i = 7; i >= 3; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt %10 + (w_produkt / 10) %10 + l_kontonr[i-1];
            }
            w_quersum = w_summe;
            w_summe = 10 - w_summe % 10;
            // Only the else branch moves the compared position; the retry keeps index 10 as set by
            // prfzifi.
            if (    ( w_summe %10 != l_kontonr[8] ||  w_quersum == 0 )
                &&  l_kontonr[2] == 0  &&  l_kontonr[3] == 0 )
            {
                w_summe = 0;
                for ( i = 9; i >= 5; i -= 2 )
                {
                    w_produkt = l_kontonr[i] * 2;
                    w_summe += w_produkt %10 + (w_produkt / 10) %10 + l_kontonr[i-1];
                }
                w_summe = 10 - w_summe % 10;
            }
            else
            {
                w_prfzif_eingabe = l_kontonr[8];
                w_prfzif_stelle  = 8;
            }
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Weights 9, 10, 5, 8, 4, 2 over indices 1 to 6, compared with index 7.
        /// </summary>
        private void u64_methode()
        {
            w_summe =   l_kontonr[1] * 9
                    +   l_kontonr[2] * 10
                    +   l_kontonr[3] * 5
                    +   l_kontonr[4] * 8
                    +   l_kontonr[5] * 4
                    +   l_kontonr[6] * 2;
            z01_divide_11();
            w_prfzif_eingabe = l_kontonr[7];
            w_prfzif_stelle  = 7;
        }

        /// <summary>
        /// As u61_methode, with the extra indices 9 and 10 included when index 9 is 9.
        /// </summary>
        private void u65_methode()
        {
            for ( i = 7; i >= 1; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt %10 + (w_produkt / 10) %10;
                if ( i > 1 )
                    w_summe += l_kontonr[i-1];
            }
            if ( l_kontonr[9] == 9  )
            {
                w_produkt = l_kontonr[10] * 2;
                w_summe += w_produkt %10 + (w_produkt / 10) %10 + l_kontonr[9];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
            w_prfzif_eingabe = l_kontonr[8];
            w_prfzif_stelle  = 8;
        }
        /// <summary>
        /// Requires index 1 to be 0 and weighs indices 9 to 5 with 2 to 6 and index 2 with 7,
        /// skipping indices 3 and 4. Remainder 0 gives 1, and remainder 1 gives 10 mod 10 = 0.
        /// </summary>
        private void u66_methode()
        {
            if ( l_kontonr[1] > 0 )
            {
                l_meldung = "Die 1.Stelle Kontonr ist nicht 0.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            w_summe =   l_kontonr[9] * 2
                    +   l_kontonr[8] * 3
                    +   l_kontonr[7] * 4
                    +   l_kontonr[6] * 5
                    +   l_kontonr[5] * 6
                    +   l_kontonr[2] * 7;
            w_rest = w_summe % 11;
            if ( w_rest == 0 )
                w_prfzif = 1;
            else
            {
                w_summe = 11 - w_rest;
                w_prfzif = w_summe % 10;
            }
        }
        /// <summary>
        /// Checks index 8 with 7, 5, 3, 1 doubled and 6, 4, 2 plain; indices 9 and 10 are ignored.
        /// </summary>
        private void u67_methode()
        {
            for ( i = 7; i >= 1; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt %10 + (w_produkt / 10) %10;
                if ( i > 1 )
                    w_summe += l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
            w_prfzif_eingabe = l_kontonr[8];
            w_prfzif_stelle  = 8;
        }
        /// <summary>
        /// Numbers with indices 1 and 2 equal to 0 and 4 are accepted unchecked. Ten-digit numbers
        /// need 9 at index 4 and are checked over indices 4 to 9. All others are checked over
        /// indices 3 to 9 and, on a mismatch, over indices 9 to 5 plus index 2, leaving out 3 and
        /// 4. The first sums add onto w_summe.
        /// </summary>
        private void u68_methode()
        {
            if ( l_kontonr[1] == 0 &&  l_kontonr[2] == 4 )
            {
                w_prfzif = w_prfzif_eingabe;
                return;
            }
            else
                if ( l_kontonr[1] > 0 )
                {
                    if ( l_kontonr[4] != 9 )
                    {
                        l_meldung = "Die 7.Stelle von rechts ist nicht 9.".ToCharArray();
                        l_retcode = K_RETCODE_KONTONR;
                        return;
                    }
                    for ( i = 9; i >= 5; i -= 2 )
                    {
                        w_produkt = l_kontonr[i] * 2;
                        w_summe += w_produkt %10 + (w_produkt / 10) %10 + l_kontonr[i-1];
                    }
                    w_summe = 10 - w_summe % 10;
                }
                else
                {
                    for ( i = 9; i >= 3; i -= 2 )
                    {
                        w_produkt = l_kontonr[i] * 2;
                        w_summe += w_produkt %10 + (w_produkt / 10) %10 + l_kontonr[i-1];
                    }
                    w_summe = 10 - w_summe % 10;
                    if ( w_summe % 10 !=  w_prfzif_eingabe )
                    {
                        w_summe = 0;
                        for ( i = 9; i >= 5; i -= 2 )
                        {
                            w_produkt = l_kontonr[i] * 2;
                            w_summe += w_produkt %10 + (w_produkt / 10) %10;
                            if ( i > 5 )
                                w_summe += l_kontonr[i-1];
                        }
                        w_summe = w_summe + l_kontonr[2];
                        w_summe = 10 - w_summe % 10;
                    }
                }
            w_prfzif = w_summe % 10;
        }
        /// <summary>
        /// Prefix 9 3 is accepted unchecked and prefix 9 7 goes to u29_methode. Others weigh
        /// indices 7 to 1 with 2 to 8 against index 8. In check mode a mismatch falls back to
        /// u29_methode against index 10, with w_summe reset first because u29 adds onto it.
        /// </summary>
        private void u69_methode()
        {
            if ( l_kontonr[1] == 9  &&  l_kontonr[2] == 3 )
                u09_methode();
            else
                if ( l_kontonr[1] == 9 && l_kontonr[2] == 7)
                    u29_methode();
                else
                {
                    w_summe =  l_kontonr[7] * 2
                            +  l_kontonr[6] * 3
                            +  l_kontonr[5] * 4
                            +  l_kontonr[4] * 5
                            +  l_kontonr[3] * 6
                            +  l_kontonr[2] * 7
                            +  l_kontonr[1] * 8;
                    w_rest = w_summe % 11;
                    if ( w_rest == 0  ||  w_rest == 1 )
                        w_prfzif = 0;
                    else
                    {
                        w_summe = 11 - w_rest;
                        w_prfzif = w_summe % 10;
                    }
                    if (    w_prfzif == l_kontonr[8] 
                        ||  w_kontonr_neu != 0 )
                    {
                        w_prfzif_eingabe = l_kontonr[8];
                        w_prfzif_stelle  = 8;
                    }
                    else
                    {
                        w_summe = 0;
                        u29_methode();
                    }
                }
        }
        /// <summary>
        /// Weights 2 to 7 over indices 9 to 4, extended by 2, 3, 4 on indices 3 to 1 unless index 4
        /// is 5 or indices 4 and 5 are 6 and 9.
        /// </summary>
        private void u70_methode()
        {
            w_summe =   l_kontonr[9] * 2
                    +   l_kontonr[8] * 3
                    +   l_kontonr[7] * 4
                    +   l_kontonr[6] * 5
                    +   l_kontonr[5] * 6
                    +   l_kontonr[4] * 7;
            if ( l_kontonr[4] !=  5  &&
                (l_kontonr[4] != 6  ||  l_kontonr[5] !=  9))
            {
                w_summe +=  l_kontonr[3] * 2
                        +   l_kontonr[2] * 3
                        +   l_kontonr[1] * 4;
            }
            z01_divide_11();
        }

        /// <summary>
        /// Weights 6 down to 1 over indices 2 to 7, checked against index 10; indices 1, 8 and 9
        /// are ignored. Remainder 0 gives 0 and remainder 1 gives 1.
        /// </summary>
        private void u71_methode()
        {
            w_summe = l_kontonr[2] * 6
                    + l_kontonr[3] * 5
                    + l_kontonr[4] * 4
                    + l_kontonr[5] * 3
                    + l_kontonr[6] * 2
                    + l_kontonr[7];
            w_rest = w_summe % 11;
            if ( w_rest == 0 )
                w_prfzif = 0;
            else
            {
                if ( w_rest == 1)
                    w_prfzif = 1;
                else
                {
                    w_summe = 11 - w_rest;
                    w_prfzif = w_summe % 10;
                }
            }
        }

        /// <summary>
        /// Checks indices 4 to 9 only: 9, 7, 5 doubled with digit sums and 8, 6, 4 plain.
        /// </summary>
        private void u72_methode()
        {
            for ( i = 9; i >= 5; i -= 2  )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe +=  w_produkt %10 + (w_produkt / 10) %10 + l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }
        /// <summary>
        /// Index 3 equal to 9 uses y51_methode. Otherwise the rule checks indices 4 to 9 as in
        /// u72_methode and falls back to u80_methode, which reads index 3 again and, here, always
        /// takes its non-9 branch.
        /// </summary>
        private void u73_methode()
        {
            if ( l_kontonr[3] == 9  )
                y51_methode();
            else
            {
                for ( i = 9; i >= 5; i -= 2 )
                {
                    w_produkt = l_kontonr[i] * 2;
                    w_summe +=  w_produkt %10 + (w_produkt / 10) %10 + l_kontonr[i-1];
                }
                w_summe = 10 - w_summe % 10;
                w_prfzif = w_summe % 10;
                if ( w_prfzif !=  w_prfzif_eingabe )
                {
                    w_summe = 0;
                    u80_methode();
                }
            }
        }
        /// <summary>
        /// The u00_methode-style total is kept in w_quersum. In check mode, six-digit numbers
        /// (indices 1 to 4 zero, index 5 nonzero) may also match 15 minus the last digit of the
        /// total, e.g. total 23 gives 7 first and then 2.
        /// </summary>
        private void u74_methode()
        {
            for ( i = 9; i >= 1; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe +=  w_produkt %10 + (w_produkt / 10) %10;
                if ( i > 1 )
                    w_summe +=  l_kontonr[i-1];
            }
            w_quersum = w_summe;
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
            if ( w_prfzif != w_prfzif_eingabe  &&  w_kontonr_neu == 0  && 
                   l_kontonr[5] > 0  &&  l_kontonr[4] == 0  &&
                   l_kontonr[3] == 0 &&  l_kontonr[2] == 0  &&  l_kontonr[1] == 0 )
            {
                w_summe = 15 - w_quersum % 10;
                w_prfzif = w_summe % 10;
            }
        }

        /// <summary>
        /// Requires index 1 to be 0 and picks a window from the leading digits. Indices 2 and 3
        /// zero: 9, 7, 5 doubled and 8, 6 plain, against index 10. Index 2 equal to 9: 7, 5, 3
        /// doubled and 6, 4 plain, against index 8. Otherwise: 6, 4, 2 doubled and 5, 3 plain,
        /// against index 7.
        /// </summary>
        private void u75_methode()
        {
            if ( l_kontonr[1] != 0 )
            {
                l_meldung = "Die Kontonummer ist formal ungueltig.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            if ( l_kontonr[2] == 0  &&  l_kontonr[3] == 0 )
            {
                i = 9;
                j = 5;
            }
            else
                if ( l_kontonr[2] == 9 )
                {
                    i = 7;
                    j = 3;
                    w_prfzif_eingabe = l_kontonr[8];
                    w_prfzif_stelle =  8;
                }
                else
                {
                    i = 6;
                    j = 2;
                    w_prfzif_eingabe =  l_kontonr[7];
                    w_prfzif_stelle =  7;
                }
            for (; i >= j; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe +=  w_produkt %10 + (w_produkt / 10) %10;
                if ( i > j )
                    w_summe +=  l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }
        /// <summary>
        /// Accepts a first digit of 0, 4, 6, 7, 8 or 9 with some nonzero digit among indices 2 to
        /// 4, weighs indices 7 to 2 with 2 to 7 against index 8, and uses the remainder as the
        /// digit, with 10 failing. If that fails, a number starting with two zeros and a third
        /// digit from the same set is retried two places to the right, indices 9 to 4 against index
        /// 10. Success there clears the code and message set earlier.
        /// </summary>
        private void u76_methode()
        {
            if ( (l_kontonr[1] != 0  &&  l_kontonr[1] != 4  &&  l_kontonr[1] != 6  &&
                l_kontonr[1] != 7  &&  l_kontonr[1] != 8  &&  l_kontonr[1] != 9) ||
                (l_kontonr[2] == 0  &&  l_kontonr[3] == 0 && l_kontonr[4] == 0) )
            {
                l_meldung = "Die Kontonummer ist formal ungueltig.".ToArray();
                l_retcode = K_RETCODE_KONTONR;
            }
            else
            {
                w_summe =   l_kontonr[7] * 2
                        +   l_kontonr[6] * 3
                        +   l_kontonr[5] * 4
                        +   l_kontonr[4] * 5
                        +   l_kontonr[3] * 6
                        +   l_kontonr[2] * 7;
                w_rest = w_summe % 11;
                if ( w_rest == 10 )
                {
                    l_meldung = "Die Kontonummer ist nicht verwendbar.".ToArray();
                    l_retcode = K_RETCODE_KONTONR;
                }
                else
                {
                    // The remainder itself is the digit, e.g. remainder 6 → 6.
                    w_prfzif = w_rest % 10;
                    w_prfzif_eingabe = l_kontonr[8];
                    w_prfzif_stelle = 8;
                }
            }
            // This retry runs in both modes and can also rescue a format failure from the first
            // part.
            if ( l_retcode != K_RETCODE_OKAY  ||  w_prfzif != w_prfzif_eingabe )
                if ( l_kontonr[1] == 0  &&  l_kontonr[2] == 0 )
                    if ( l_kontonr[3] == 0  ||  l_kontonr[3] == 4  ||  l_kontonr[3] == 6  ||
                         l_kontonr[3] == 7  ||  l_kontonr[3] == 8  ||  l_kontonr[3] == 9 )
                        if ( l_kontonr[4] != 0  ||  l_kontonr[5]  != 0  ||  l_kontonr[6] != 0 )
                        {
                            w_summe =   l_kontonr[9] * 2
                                    +   l_kontonr[8] * 3
                                    +   l_kontonr[7] * 4
                                    +   l_kontonr[6] * 5
                                    +   l_kontonr[5] * 6
                                    +   l_kontonr[4] * 7;
                            w_rest = w_summe % 11;
                            if ( w_rest %10 == l_kontonr[10]  &&  w_rest != 10 )
                            {
                                w_prfzif = w_rest % 10;
                                w_prfzif_eingabe = l_kontonr[10];
                                w_prfzif_stelle =  10;
                                l_retcode = K_RETCODE_OKAY;
                                l_meldung = "".ToArray();
                            }
                        }
        }
        /// <summary>
        /// Accepts when indices 10 to 6 weighted 1 to 5 sum to a multiple of 11, or else when
        /// weights 5, 4, 3, 4, 5 do. Failure sets code '1' with a message in check mode, or '2'
        /// without one in generation mode. On success the computed digit is the compared one.
        /// </summary>
        private void u77_methode()
        {
            w_summe =   l_kontonr[10]
                    +   l_kontonr[9] * 2
                    +   l_kontonr[8] * 3
                    +   l_kontonr[7] * 4
                    +   l_kontonr[6] * 5;
            w_rest = w_summe % 11;
            if ( w_rest != 0 )
            {
                w_summe =   l_kontonr[10] * 5
                        +   l_kontonr[9] * 4
                        +   l_kontonr[8] * 3
                        +   l_kontonr[7] * 4
                        +   l_kontonr[6] * 5;
                w_rest = w_summe % 11;
            }
            if ( w_rest != 0 )
            {
                if ( w_kontonr_neu != 0 )
                {
                    l_retcode = K_RETCODE_KONTONR;
                    return;
                }
                l_meldung = "Die Kontonummer ist falsch.".ToCharArray();
                l_retcode = K_RETCODE_PRFZIF;
            }
            w_prfzif = w_prfzif_eingabe;
        }
        /// <summary>
        /// Eight-digit numbers (indices 1 and 2 zero, index 3 nonzero) are accepted unchecked; all
        /// others use u00_methode.
        /// </summary>
        private void u78_methode()
        {
            if ( l_kontonr[1] == 0  &&  l_kontonr[2] == 0 &&  l_kontonr[3] > 0 )
                u09_methode();
            else
                u00_methode();
        }
        /// <summary>
        /// Index 1 zero fails with code '1'. A first digit from 3 to 8 uses u00_methode. A first
        /// digit of 1, 2 or 9 checks index 9 with 8, 6, 4, 2 doubled and 7, 5, 3, 1 plain.
        /// </summary>
        private void u79_methode()
        {
            if ( l_kontonr[1] == 0 )
            {
                l_meldung = "Die Kontonummer ist falsch.".ToCharArray();
                l_retcode = K_RETCODE_PRFZIF;
                return;
            }
            if ( l_kontonr[1] >= 3  &&  l_kontonr[1] <= 8 )
                u00_methode();
            else
            {
                for (i = 8; i >= 2; i -= 2 )
                {
                    w_produkt = l_kontonr[i] * 2;
                    w_summe += w_produkt %10 + (w_produkt / 10) %10 + l_kontonr[i-1];
                }
                w_summe = 10 - w_summe % 10;
                w_prfzif = w_summe % 10;
                w_prfzif_eingabe =  l_kontonr[9];
                w_prfzif_stelle =  9;
            }
        }

        /// <summary>
        /// Index 3 equal to 9 uses y51_methode. Otherwise the rule checks indices 5 to 9 (9, 7, 5
        /// doubled, 8, 6 plain) and in check mode retries the same total with modulus 7, e.g. 20 →
        /// 6 → digit 1.
        /// </summary>
        private void u80_methode()
        {
            if ( l_kontonr[3] == 9 )
                y51_methode();
            else
            {
                for ( i = 9; i >= 5; i -= 2 )
                {
                    w_produkt = l_kontonr[i] * 2;
                    w_summe += w_produkt %10 + (w_produkt / 10) %10;
                    if ( i > 5 )
                        w_summe += l_kontonr[i-1];
                }
                w_quersum = w_summe;
                w_summe = 10 - w_summe % 10;
                w_prfzif = w_summe % 10;
                if ( w_prfzif != w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                {
                    w_rest = w_quersum % 7;
                    if ( w_rest == 0 )
                        w_prfzif = 0;
                    else
                    {
                        w_summe = 7 - w_rest;
                        w_prfzif = w_summe % 10;
                    }
                }
            }
        }

        /// <summary>
        /// Index 3 equal to 9 uses y51_methode; otherwise u32_methode.
        /// </summary>
        private void u81_methode()
        {
            if ( l_kontonr[3] == 9 )
                y51_methode();
            else
                u32_methode();
        }

        /// <summary>
        /// Indices 3 and 4 both 9 use u10_methode; otherwise u33_methode.
        /// </summary>
        private void u82_methode()
        {
            if ( l_kontonr[3] == 9  &&  l_kontonr[4] == 9 )
                u10_methode();
            else
                u33_methode();
        }

        /// <summary>
        /// Indices 3 and 4 both 9 weigh indices 9 to 3 with 2 to 8. Otherwise the rule runs
        /// u32_methode, u33_methode and modulus 7 on the u33 total, as in u51_methode.
        /// </summary>
        private void u83_methode()
        {
            if ( l_kontonr[3] == 9  && l_kontonr[4] == 9 )
            {
                w_summe =   l_kontonr[9] * 2
                    +   l_kontonr[8] * 3
                    +   l_kontonr[7] * 4
                    +   l_kontonr[6] * 5
                    +   l_kontonr[5] * 6
                    +   l_kontonr[4] * 7
                    +   l_kontonr[3] * 8;
                z01_divide_11();
            }
            else
            {
                u32_methode();
                if (    w_prfzif ==  w_prfzif_eingabe
                    ||  w_kontonr_neu != 0 )
                    return;
                u33_methode();
                if ( w_prfzif !=  w_prfzif_eingabe )
                {
                    w_rest = w_quersum % 7;
                    if ( w_rest == 0 )
                        w_prfzif = 0;
                    else
                    {
                        w_summe = 7 - w_rest;
                        w_prfzif = w_summe % 10;
                    }
                }
            }
        }

        /// <summary>
        /// Index 3 equal to 9 uses y51_methode. Otherwise u33_methode runs, then in check mode
        /// modulus 7 on its total.
        /// </summary>
        private void u84_methode()
        {
            if ( l_kontonr[3] == 9 )
                y51_methode();
            else
            {
                u33_methode();
                if (    w_prfzif ==  w_prfzif_eingabe
                    ||  w_kontonr_neu != 0 )
                    return;
                w_rest = w_quersum % 7;
                if ( w_rest == 0 )
                    w_prfzif = 0;
                else
                {
                    w_summe = 7 - w_rest;
                    w_prfzif = w_summe % 10;
                }
            }
        }

        /// <summary>
        /// Unless indices 3 and 4 are both 9, u51_methode runs, including its own y51_methode
        /// branch when only index 3 is 9. Both 9 weigh indices 9 to 3 with 2 to 8 using
        /// z02_divide_11.
        /// </summary>
        private void u85_methode()
        {
            if (    l_kontonr[3] != 9
                ||  l_kontonr[4] != 9 )
                u51_methode();
            else
            {
                w_summe =   l_kontonr[9] * 2
                    +   l_kontonr[8] * 3
                    +   l_kontonr[7] * 4
                    +   l_kontonr[6] * 5
                    +   l_kontonr[5] * 6
                    +   l_kontonr[4] * 7
                    +   l_kontonr[3] * 8;
                z02_divide_11();
            }
        }

        /// <summary>
        /// Index 3 equal to 9 uses y51_methode. Otherwise the rule checks indices 4 to 9 with
        /// alternating weights and falls back to u32_methode in check mode. When both differ it
        /// sets code '1' itself, so prfzifi adds no message.
        /// </summary>
        private void u86_methode()
        {
            if ( l_kontonr[3] == 9 )
                y51_methode();
            else
            {
                for ( i = 9; i >= 5; i -= 2 )
                {
                    w_produkt = l_kontonr[i] * 2;
                    w_summe += w_produkt %10 + (w_produkt / 10) %10 + l_kontonr[i-1];
                }
                w_summe = 10 - w_summe % 10;
                w_prfzif = w_summe % 10;
                if ( w_prfzif != w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                    u32_methode();
                if ( w_prfzif != w_prfzif_eingabe )
                    l_retcode = K_RETCODE_PRFZIF;
            }
        }

        /// <summary>
        /// Computes a digit from indices 4 to 9 with a small state machine instead of a weighted
        /// sum. After leading zeros are skipped, c starts as the parity of the first nonzero index
        /// and d as 0. Each digit is remapped (0 → 5, 1 → 6, 5 → 10, 6 → 1, others unchanged) and
        /// then added to or subtracted from a, depending on whether c equals d, while c and d
        /// toggle. a is brought into 0 to 4, d selects one of two five-character strings, and the
        /// character at a is the digit.
        /// </summary>
        private void u87a_methode()
        {
            for ( i = 4; i <= 9  &&  l_kontonr[i] == 0; i++);
            // For example, c is 1 when the digits start at index 5.
            c = i % 2;
            d = 0;
            a = 0;
            for ( ; i <= 9; i++ )
            {
                if ( l_kontonr[i] ==  0 )
                    j = 5;
                else
                    if ( l_kontonr[i] == 1 )
                        j = 6;
                    else
                        if ( l_kontonr[i] == 5 )
                            j = 10;
                        else
                            if ( l_kontonr[i] == 6 )
                                j = 1;
                            else
                                j = l_kontonr[i];
                // With c equal to d the value is added. A value above 5 with both flags 0 adds 12
                // minus the value and sets both flags to 1, e.g. 7 adds 5.
                if ( c == d )
                {
                    if ( j > 5 )
                    {
                        if ( c ==  0  &&  d ==  0 )
                        {
                            c = 1;
                            d = 1;
                            a = a + 6 - (j - 6);
                        }
                        else
                        {
                            c = 0;
                            d = 0;
                            a += j;
                        }
                    }
                    else
                        if ( c ==  0  &&  d ==  0 )
                        {
                            c = 1;
                            a += j;
                        }
                        else
                        {
                            c = 0;
                            a += j;
                        }
                }
                else
                {
                    // With c different from d the value is subtracted. A value above 5 with c = 0
                    // adds the value minus 12; either way the two flags swap.
                    if ( j > 5 )
                        if ( c ==  0 )
                        {
                            c = 1;
                            d = 0;
                            a = a - 6 + (j - 6);
                        }
                        else
                        {
                            c = 0;
                            d = 1;
                            a -= j;
                        }
                    else
                        if ( c ==  0 )
                        {
                            c = 1;
                            a -= j;
                        }
                        else
                        {
                            c = 0;
                            a -= j;
                        }
                }
            }
            // Adds or removes fives until a is 0 to 4, e.g. -3 → 2 and 7 → 2.
            while (a < 0  ||  a > 4)
                if ( a > 4 )
                    a -= 5;
                else
                    a += 5;
            if ( d == 0 )
                w_transf = "04326";
            else
                w_transf = "71598";
            // Subtracting 48 turns the selected character into its digit value.
            w_prfzif = w_transf[a] - 48;
            // When index 4 is zero, a mismatching digit is moved by five, e.g. 2 → 7 and 8 → 3;
            // this runs in both modes.
            if ( w_prfzif != w_prfzif_eingabe  &&  l_kontonr[4]  == 0 )
                if ( w_prfzif > 4 )
                    w_prfzif -= 5;
                else
                    w_prfzif = w_prfzif + 5;
        }

        /// <summary>
        /// Index 3 equal to 9 uses y51_methode. Otherwise u87a_methode runs, then in check mode a
        /// modulus 11 attempt over indices 9 to 5 and a modulus 7 attempt on the same total. A
        /// final mismatch sets code '1' directly.
        /// </summary>
        private void u87_methode()
        {
            if ( l_kontonr[3] == 9 )
                y51_methode();
            else
            {
                u87a_methode();
                if ( w_prfzif != w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                {
                    w_summe =   l_kontonr[9] * 2
                            +   l_kontonr[8] * 3
                            +   l_kontonr[7] * 4
                            +   l_kontonr[6] * 5
                            +   l_kontonr[5] * 6;
                    w_quersum = w_summe;
                    w_rest = w_summe % 11;
                    if ( w_rest == 0  ||  w_rest == 1 )
                        w_prfzif = 0;
                    else
                    {
                        w_summe = 11 - w_rest;
                        w_prfzif = w_summe % 10;
                    }
                    if ( w_prfzif != w_prfzif_eingabe )
                    {
                        w_rest = w_quersum % 7;
                        if ( w_rest == 0 )
                            w_prfzif = 0;
                        else
                        {
                            w_summe = 7 - w_rest;
                            w_prfzif = w_summe % 10;
                        }
                        if ( w_prfzif != w_prfzif_eingabe )
                            l_retcode = K_RETCODE_PRFZIF;
                    }
                }
            }
        }

        /// <summary>
        /// Weights 2 to 7 over indices 9 to 4, plus 8 on index 3 only when it is 9.
        /// </summary>
        private void u88_methode()
        {
            w_summe =   l_kontonr[9] * 2
                    +   l_kontonr[8] * 3
                    +   l_kontonr[7] * 4
                    +   l_kontonr[6] * 5
                    +   l_kontonr[5] * 6
                    +   l_kontonr[4] * 7;
            if ( l_kontonr[3] == 9 )
                w_summe += l_kontonr[3] * 8;
            z01_divide_11();
        }

        /// <summary>
        /// Eight- and nine-digit numbers (index 1 zero, index 2 or 3 nonzero) use u10_methode.
        /// Ten-digit numbers and those with indices 1 to 4 zero are accepted unchecked. The
        /// remaining seven-digit numbers weigh indices 4 to 9 with 7 down to 2 from table w, adding
        /// the digit sum of each product, e.g. 8 × 6 = 48 → 12.
        /// </summary>
        private void u89_methode()
        {
            int[] w = { 0,  0,  0,  0,  7,  6,  5,  4,  3,  2, 0 };

            if (    l_kontonr[1] == 0
                &&  (l_kontonr[2] > 0  ||  l_kontonr[3] > 0) )
            {
                u10_methode();
                return;
            }
            if (    (   l_kontonr[1] ==  0
                     && l_kontonr[2] ==  0
                     && l_kontonr[3] ==  0
                     && l_kontonr[4] ==  0 )
                ||  l_kontonr[1] >  0 )
            {
                w_prfzif =  w_prfzif_eingabe;
            }
            else
            {
                for (i = 4; i <= 9; i++)
                {
                    w_produkt  =  l_kontonr[i] * w[i];
                    w_summe    +=  w_produkt %10 + (w_produkt / 10) %10;
                }
                z01_divide_11();
            }
        }

        /// <summary>
        /// Index 3 equal to 9 weighs indices 9 to 3 with 2 to 8. Otherwise the rule tries, in
        /// order, u32_methode, modulus 11 over indices 9 to 5, modulus 7 and modulus 9 on that
        /// total, and a mod 10 sum with weights 2, 1, 2, 1, 2. A final mismatch sets code '1'
        /// directly.
        /// </summary>
        private void u90_methode()
        {
            if ( l_kontonr[3] == 9 )
            {
                w_summe =   l_kontonr[9] * 2
                        +   l_kontonr[8] * 3
                        +   l_kontonr[7] * 4
                        +   l_kontonr[6] * 5
                        +   l_kontonr[5] * 6
                        +   l_kontonr[4] * 7
                        +   l_kontonr[3] * 8;
                z01_divide_11();
                return;
            }
            u32_methode();
            if ( w_prfzif != w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
            {
                w_summe =   l_kontonr[9] * 2
                        +   l_kontonr[8] * 3
                        +   l_kontonr[7] * 4
                        +   l_kontonr[6] * 5
                        +   l_kontonr[5] * 6;
                w_quersum = w_summe;
                z01_divide_11();
            }
            // From here on, w_quersum comes from the modulus 11 attempt above, so these
            // attempts run only in check mode.
            if ( w_prfzif != w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
            {
                w_rest = w_quersum % 7;
                if ( w_rest == 0 )
                    w_prfzif = 0;
                else
                {
                    w_summe = 7 - w_rest;
                    w_prfzif = w_summe % 10;
                }
            }
            if ( w_prfzif != w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
            {
                // Example: total 40 → remainder 4 → digit 5.
                w_rest = w_quersum % 9;
                if ( w_rest == 0 )
                    w_prfzif = 0;
                else
                {
                    w_summe = 9 - w_rest;
                    w_prfzif = w_summe % 10;
                }
            }
            if ( w_prfzif != w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
            {
                w_summe =   l_kontonr[9] * 2
                        +   l_kontonr[8]
                        +   l_kontonr[7] * 2
                        +   l_kontonr[6]
                        +   l_kontonr[5] * 2;
                w_summe = 10 - w_summe % 10;
                w_prfzif = w_summe % 10;
            }
            if ( w_prfzif != w_prfzif_eingabe )
                l_retcode = K_RETCODE_PRFZIF;
        }
        /// <summary>
        /// Checks index 7 with up to four weightings: indices 6 to 1 with 2 to 7; the same indices
        /// with 7 down to 2; 2 to 10 over indices 10, 9, 8 and 6 to 1, skipping index 7 itself; and
        /// 2, 4, 8, 5, 10, 9 over indices 6 to 1. Generation mode uses only the first, and a final
        /// mismatch sets code '1' directly.
        /// </summary>
        private void u91_methode()
        {
            w_prfzif_eingabe =  l_kontonr[7];
            w_prfzif_stelle =  7;
            w_summe =   l_kontonr[6] * 2
                    +   l_kontonr[5] * 3
                    +   l_kontonr[4] * 4
                    +   l_kontonr[3] * 5
                    +   l_kontonr[2] * 6
                    +   l_kontonr[1] * 7;
            z01_divide_11();
            if ( w_prfzif != w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
            {
                w_summe =   l_kontonr[6] * 7
                        +   l_kontonr[5] * 6
                        +   l_kontonr[4] * 5
                        +   l_kontonr[3] * 4
                        +   l_kontonr[2] * 3
                        +   l_kontonr[1] * 2;
                z01_divide_11();
            }
            if ( w_prfzif != w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
            {
                w_summe =   l_kontonr[10] * 2
                        +   l_kontonr[9] * 3
                        +   l_kontonr[8] * 4
                        +   l_kontonr[6] * 5
                        +   l_kontonr[5] * 6
                        +   l_kontonr[4] * 7
                        +   l_kontonr[3] * 8
                        +   l_kontonr[2] * 9
                        +   l_kontonr[1] * 10;
                z01_divide_11();
            }
            if ( w_prfzif != w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
            {
                w_summe =   l_kontonr[6] * 2
                        +   l_kontonr[5] * 4
                        +   l_kontonr[4] * 8
                        +   l_kontonr[3] * 5
                        +   l_kontonr[2] * 10
                        +   l_kontonr[1] * 9;
                z01_divide_11();
            }
            if ( w_prfzif != w_prfzif_eingabe )
                l_retcode = K_RETCODE_PRFZIF;
        }

        /// <summary>
        /// Weights 3, 7, 1 repeating over indices 9 to 4 with a mod 10 finish.
        /// </summary>
        private void u92_methode()
        {
            w_summe =   l_kontonr[9] * 3
                    +   l_kontonr[8] * 7
                    +   l_kontonr[7]
                    +   l_kontonr[6] * 3
                    +   l_kontonr[5] * 7
                    +   l_kontonr[4];
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }

        /// <summary>
        /// Numbers with indices 1 to 4 zero are checked against index 10 with weights 2 to 6 over
        /// indices 9 to 5; others against index 6 with the same weights over indices 5 to 1. Both
        /// use modulus 11 and, in check mode, modulus 7 on the same total.
        /// </summary>
        private void u93_methode()
        {
            if (    l_kontonr[1] == 0
                &&  l_kontonr[2] == 0
                &&  l_kontonr[3] == 0
                &&  l_kontonr[4] == 0)
            {
                w_prfzif_eingabe =  l_kontonr[10];
                w_prfzif_stelle =  10;
                w_summe =  l_kontonr[9] * 2
                        +  l_kontonr[8] * 3
                        +  l_kontonr[7] * 4
                        +  l_kontonr[6] * 5
                        +  l_kontonr[5] * 6;
            }
            else
            {
                w_prfzif_eingabe =  l_kontonr[6];
                w_prfzif_stelle =  6;
                w_summe =  l_kontonr[5] * 2
                        +  l_kontonr[4] * 3
                        +  l_kontonr[3] * 4
                        +  l_kontonr[2] * 5
                        +  l_kontonr[1] * 6;
            }
            w_quersum = w_summe;
            z01_divide_11();
            if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
            {
                w_rest = w_quersum % 7;
                if ( w_rest == 0 )
                    w_prfzif = 0;
                else
                {
                    w_summe = 7 - w_rest;
                    w_prfzif = w_summe % 10;
                }
            }
        }

        /// <summary>
        /// Alternating weights 1 and 2 from index 9 leftwards: odd indices add plain and even
        /// indices are doubled with digit sums, the opposite of u00_methode.
        /// </summary>
        private void u94_methode()
        {
            for (i = 9; i >= 1; i -= 2)
            {
                w_summe += l_kontonr[i];
                if ( i > 1 )
                {
                    w_produkt  =  2 * l_kontonr[i-1];
                    w_summe    +=  w_produkt % 10 + w_produkt / 10;
                }
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }
        /// <summary>
        /// Compares the value from ConvertIntegerToString with four fixed ranges. Values inside any
        /// range are accepted unchecked; all others use u06_methode. Leading zeros vanish in the
        /// value, so slots 00000012345 give 12345.
        /// </summary>
        private void u95_methode()
        {
            const int w1 = 1;
            const int w2 = 1999999;
            const int w3 = 9000000;
            const int w4 = 25999999;
            const int w5 = 396000000;
            const int w6 = 499999999;
            const int w7 = 700000000;
            const int w8 = 799999999;
            long w9;
            w9 = Convert.ToInt64(ConvertIntegerToString(l_kontonr));
            if (    (w9 >= w1  &&  w9 <= w2) ||
                    (w9 >= w3  &&  w9 <= w4) ||
                    (w9 >= w5  &&  w9 <= w6) ||
                    (w9 >= w7  &&  w9 <= w8) )
                u09_methode();
            else
                u06_methode();
        }
        /// <summary>
        /// Values inside the fixed range are accepted unchecked. Others use u19_methode and, in
        /// check mode, u00_methode with w_summe reset.
        /// </summary>
        private void u96_methode()
        {
            const int w1 = 1300000;
            const int w2 = 99399999;
            long w3;
            w3 = Convert.ToInt64(ConvertIntegerToString(l_kontonr));
            if ( w3 >= w1  &&  w3 <= w2 )
                u09_methode();
            else
            {
                u19_methode();
                if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                {
                    w_summe = 0;
                    u00_methode();
                }
            }
        }
        /// <summary>
        /// Reads indices 1 to 9 as one number, at most 999999999 and so within int, and uses its
        /// remainder mod 11 as the digit, with 10 mapped to 0; e.g. 12345 → 3.
        /// </summary>
        private void u97_methode()
        {
            w_rest =    (((((((l_kontonr[1] * 10 + l_kontonr[2]) * 10
                        + l_kontonr[3]) * 10 + l_kontonr[4]) * 10
                        + l_kontonr[5]) * 10 + l_kontonr[6]) * 10 
                        + l_kontonr[7]) * 10 + l_kontonr[8]) * 10 + l_kontonr[9];
            w_rest = w_rest % 11;
            if ( w_rest < 10 )
                w_prfzif =  w_rest;
            else
                w_prfzif =  0;
        }
        /// <summary>
        /// Weights 3, 1, 7 repeating over indices 9 to 3 with a mod 10 finish, then u32_methode in
        /// check mode.
        /// </summary>
        private void u98_methode()
        {
            w_summe =  l_kontonr[9] * 3
                    +  l_kontonr[8]
                    +  l_kontonr[7] * 7
                    +  l_kontonr[6] * 3
                    +  l_kontonr[5]
                    +  l_kontonr[4] * 7
                    +  l_kontonr[3] * 3;
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
            if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                u32_methode();
        }
        /// <summary>
        /// Values inside the fixed range are accepted unchecked; others use u06_methode.
        /// </summary>
        private void u99_methode()
        {
            const int w1 = 396000000;
            const int w2 = 499999999;
            long w3;
            w3 = Convert.ToInt64(ConvertIntegerToString(l_kontonr));
            if ( w3 >= w1  &&  w3 <= w2 )
                u09_methode();
            else
                u06_methode();
        }
        /// <summary>
        /// Numbers of at most three digits (indices 1 to 7 zero) are accepted unchecked. Others
        /// weigh indices 9 to 5 with 2, 4, 8, 5, 10.
        /// </summary>
        private void uA0_methode()
        {
            if (    l_kontonr[7] == 0
                &&  l_kontonr[6] == 0
                &&  l_kontonr[5] == 0
                &&  l_kontonr[4] == 0
                &&  l_kontonr[3] == 0
                &&  l_kontonr[2] == 0
                &&  l_kontonr[1] == 0 )
                w_prfzif = w_prfzif_eingabe;
            else
            {
                w_summe =   l_kontonr[9] * 2
                        +   l_kontonr[8] * 4
                        +   l_kontonr[7] * 8
                        +   l_kontonr[6] * 5
                        +   l_kontonr[5] * 10;
                z01_divide_11();
            }
        }
        /// <summary>
        /// Accepts only ten-digit numbers and eight-digit ones (indices 1 and 2 zero, index 3
        /// nonzero). It checks with 9, 7, 5, 3 doubled and 8, 6, 4 plain, ignoring indices 1 and 2.
        /// </summary>
        private void uA1_methode()
        {
   		    if (    (l_kontonr[1] ==  0  &&  l_kontonr[2] ==  0  &&  l_kontonr[3] ==  0)
			    ||  (l_kontonr[1] ==  0  &&  l_kontonr[2] != 0) )
            {
                l_meldung = "Die Kontonummer ist formal ungueltig.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            for ( i = 9; i >= 5; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe +=  w_produkt % 10 
                        +  w_produkt / 10 + l_kontonr[i-1];
            }
            w_produkt = l_kontonr[3] * 2;
            w_summe +=  w_produkt % 10
                    +  w_produkt / 10;
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }
        /// <summary>
        /// u00_methode, then u04_methode in check mode; the second can fail on remainder 1.
        /// </summary>
        private void uA2_methode()
        {
            u00_methode();
            if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                u04_methode();
        }
        /// <summary>
        /// u00_methode, then u10_methode in check mode.
        /// </summary>
        private void uA3_methode()
        {
            u00_methode();
            if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                u10_methode();
        }
        /// <summary>
        /// Indices 3 and 4 both 9 use modulus 11 over indices 9 to 5. Otherwise the rule uses
        /// modulus 11 over indices 9 to 4 and, in check mode, modulus 7 on the same total. If the
        /// digit still differs, u93_methode decides, which checks the leading zeros again.
        /// </summary>
        private void uA4_methode()
        {
            if (    l_kontonr[3] == 9  && l_kontonr[4] == 9)
            {
                w_summe =   l_kontonr[9] * 2
                        +   l_kontonr[8] * 3
                        +   l_kontonr[7] * 4
                        +   l_kontonr[6] * 5
                        +   l_kontonr[5] * 6;
                w_rest = w_summe % 11;
                if ( w_rest == 0  ||  w_rest == 1 )
                    w_prfzif = 0;
                else
                {
                    w_summe = 11 - w_rest;
                    w_prfzif = w_summe % 10;
                }
            }
            else
            {
                w_summe =   l_kontonr[9] * 2
                        +   l_kontonr[8] * 3
                        +   l_kontonr[7] * 4
                        +   l_kontonr[6] * 5
                        +   l_kontonr[5] * 6
                        +   l_kontonr[4] * 7;
                w_quersum = w_summe;
                w_rest = w_summe % 11;
                if ( w_rest == 0  ||  w_rest == 1 )
                    w_prfzif = 0;
                else
                {
                    w_summe = 11 - w_rest;
                    w_prfzif = w_summe % 10;
                }
                if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                {
                    w_rest = w_quersum % 7;
                    if ( w_rest == 0 )
                        w_prfzif = 0;
                    else
                    {
                        w_summe = 7 - w_rest;
                        w_prfzif = w_summe % 10;
                    }
                }
            }
            if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                u93_methode();
        }
        /// <summary>
        /// u00_methode, then u10_methode in check mode unless index 1 is 9.
        /// </summary>
        private void uA5_methode()
        {
            u00_methode();
            if (    w_prfzif !=  w_prfzif_eingabe
                &&  w_kontonr_neu == 0  &&  l_kontonr[1] !=  9)
                u10_methode();
        }
        /// <summary>
        /// Index 2 equal to 8 uses u00_methode; otherwise u01_methode.
        /// </summary>
        private void uA6_methode()
        {
            if ( l_kontonr[2] == 8 )
                u00_methode();
            else
                u01_methode();
        }
        /// <summary>
        /// u00_methode, then u03_methode in check mode with w_summe reset, since both add onto it.
        /// </summary>
        private void uA7_methode()
        {
            u00_methode();
            if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
            {
                w_summe = 0;
                u03_methode();
            }
        }
        /// <summary>
        /// u32_methode first. In check mode, index 3 equal to 9 retries with y51_methode; otherwise
        /// the retry uses alternating weights over indices 4 to 9 after resetting w_summe.
        /// </summary>
        private void uA8_methode()
        {
            u32_methode();
            if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
            {
                if ( l_kontonr[3] == 9 )
                    y51_methode();
                else
                {
                    w_summe = 0;
                    for (i = 9; i >= 5; i -= 2 )
                    {
                        w_produkt = l_kontonr[i] * 2;
                        w_summe += w_produkt %10 + (w_produkt / 10) %10 + l_kontonr[i-1];
                    }
                    w_summe = 10 - w_summe % 10;
                    w_prfzif = w_summe % 10;
                }
            }
        }
        /// <summary>
        /// u01_methode, then u06_methode in check mode.
        /// </summary>
        private void uA9_methode()
        {
            u01_methode();
            if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                u06_methode();
        }
        /// <summary>
        /// Rejects first digits 0 and 8. Index 8 values of 1, 2, 3 or 6 are accepted unchecked; any
        /// other value uses u06_methode.
        /// </summary>
        private void uB0_methode()
        {
            if (    l_kontonr[1] == 0
                ||  l_kontonr[1] == 8 )
            {
                l_meldung = "Die Kontonummer ist formal ungueltig.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            if (    l_kontonr[8] == 1
                ||  l_kontonr[8] == 2
                ||  l_kontonr[8] == 3
                ||  l_kontonr[8] == 6 )
                u09_methode();
            else
                u06_methode();
        }
        /// <summary>
        /// u05_methode, then u01_methode in check mode.
        /// </summary>
        private void uB1_methode()
        {
            u05_methode();
            if ( w_prfzif !=  w_prfzif_eingabe  &&  w_kontonr_neu == 0 )
                u01_methode();
        }
        /// <summary>
        /// First digits below 8 use u02_methode, 8 and 9 use u00_methode.
        /// </summary>
        private void uB2_methode()
        {
            if ( l_kontonr[1] <  8 )
                u02_methode();
            else
                u00_methode();
        }
        /// <summary>
        /// First digit 9 uses u06_methode; others use u32_methode.
        /// </summary>
        private void uB3_methode()
        {
            if ( l_kontonr[1] == 9 )
                u06_methode();
            else
                u32_methode();
        }
        /// <summary>
        /// First digit 9 uses u00_methode; others use u07_methode.
        /// </summary>
        private void uB4_methode()
        {
            if ( l_kontonr[1] == 9 )
                u00_methode();
            else
                u07_methode();
        }
        /// <summary>
        /// u05_methode, then u00_methode with w_summe reset in check mode when the first digit is
        /// below 8.
        /// </summary>
        private void uB5_methode()
        {
            u05_methode();
            if (    w_prfzif !=  w_prfzif_eingabe
                &&  w_kontonr_neu == 0  
                &&  l_kontonr[1] <  8 )
            {
                w_summe = 0;
                u00_methode();
            }
        }
        /// <summary>
        /// Values in the fixed range, or with a nonzero index 1, use u20_methode; the rest go
        /// through u53_methode, which needs z_blz.
        /// </summary>
        private void uB6_methode()
        {
            const int w1 = 269100000;
            const int w2 = 269999999;
            long w3;
            w3 = Convert.ToInt64(ConvertIntegerToString(l_kontonr));
            if (    (w3 >= w1  &&  w3 <= w2)  ||
                    l_kontonr[1] >  0 )
                u20_methode();
            else
                u53_methode();
        }
        /// <summary>
        /// Values up to w1, from w4 on, or from w2 to w3 are accepted unchecked; the two gaps
        /// between them use u01_methode.
        /// </summary>
        private void uB7_methode()
        {
            const int w1 = 1000000;
            const int w2 = 5999999;
            const int w3 = 700000000;
            const int w4 = 899999999;
            long w5;
            w5 = Convert.ToInt64(ConvertIntegerToString(l_kontonr));
            if (    w5  <= w1 ||
                    w5  >= w4 ||
                    (w5 >= w2  &&  w5 <= w3) )
                u09_methode();
            else
                u01_methode();
        }
        /// <summary>
        /// Tries u20_methode, then u29_methode with w_summe reset. If both differ, values in two
        /// fixed ranges are accepted; the ten-digit bounds exceed int, so long is used.
        /// </summary>
        private void uB8_methode()
        {
            const long w1 =  5100000000L;
            const long w2 =  5999999999L;
            const long w3 =  9010000000L;
            const long w4 =  9109999999L;
            long w5;
            w5 = Convert.ToInt64(ConvertIntegerToString(l_kontonr));
            u20_methode();
            if ( w_prfzif !=  w_prfzif_eingabe )
            {
                w_summe = 0;
                u29_methode();
            }
            if ( w_prfzif !=  w_prfzif_eingabe )
                if ( (w5 >= w1  &&  w5 <= w2)  ||  (w5 >= w3  &&  w5 <= w4) )
                    u09_methode();
        }
        /// <summary>
        /// Requires indices 1 and 2 to be zero and indices 3 and 4 not both zero. With index 3
        /// zero, indices 9 to 4 get weights 1 to 6 and the total mod 11 is kept. Otherwise indices
        /// 3 to 9 get the cycling weights 1, 2, 3 from table w2, each adding (digit × weight +
        /// weight) mod 11.
        /// </summary>
        private void uB9_methode()
        {
            int[] w2 = { 0, 0, 0, 1, 2, 3, 1, 2, 3, 1, 0 };
            if (    l_kontonr[1] != 0  || l_kontonr[2] != 0  ||
                (l_kontonr[3] == 0 && l_kontonr[4] == 0) )
            {
                l_meldung = "Die Kontonummer ist formal ungueltig.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
                return;
            }
            if ( l_kontonr[3] == 0 )
            {
                w_summe = l_kontonr[9] + l_kontonr[8] * 2 + l_kontonr[7] * 3 +
                          l_kontonr[6] * 4 + l_kontonr[5] * 5 + l_kontonr[4] * 6;
                w_summe = w_summe % 11;
            }
            else
                for ( i = 3; i < 10; i++ )
                {
                    w_produkt = l_kontonr[i] * w2[i] + w2[i];
                    w_rest = w_produkt % 11;
                    w_summe += w_rest;
                }
            w_prfzif = w_summe % 10;
            // On a mismatch the total plus 5 is tried, e.g. total 13 gives 3 and then 8.
            if ( w_prfzif !=  w_prfzif_eingabe )
            {
                w_summe += 5;
                w_prfzif = w_summe % 10;
            }
        }
        /// <summary>
        /// Eight-digit numbers try u52_methode first, which needs z_blz. If it fails, the code is
        /// reset and u20_methode decides, as it does for all other numbers.
        /// </summary>
        private void uC0_methode()
        {
            if (    l_kontonr[1] == 0  &&  l_kontonr[2] == 0
                &&  l_kontonr[3] != 0 )
            {
                u52_methode();
                // Only a clean pass of u52_methode ends the rule here.
                if (    l_retcode == K_RETCODE_OKAY
                    &&  w_prfzif == w_prfzif_eingabe )
                    return;
                l_retcode = K_RETCODE_OKAY;
            }
            u20_methode();
        }
        /// <summary>
        /// A first digit other than 5 uses u17_methode. With 5, indices 2, 4, 6, 8 are doubled and
        /// 1, 3, 5, 7 added plain, index 9 is added, and 10 minus the remainder mod 11 gives the
        /// digit against index 10.
        /// </summary>
        private void uC1_methode()
        {
            if ( l_kontonr[1] != 5 )
                u17_methode();
            else
            {
                for (i = 2; i <= 8; i += 2)
                {
                    w_produkt = l_kontonr[i] * 2;
                    w_summe +=w_produkt % 10 + w_produkt / 10
                              + l_kontonr[i-1];
                }
                // Index 9 enters plain, reduced by one before the modulus.
                w_summe += l_kontonr[9] - 1;
                w_rest = w_summe % 11;
                w_summe = 10 - w_rest;
                w_prfzif = w_summe % 10;
            }
        }
        /// <summary>
        /// u22_methode, then u00_methode with w_summe reset; this fallback runs in both modes.
        /// </summary>
        private void uC2_methode()
        {
            u22_methode();
            if ( w_prfzif !=  w_prfzif_eingabe )
            {
                w_summe = 0;
                u00_methode();
            }
        }
        /// <summary>
        /// First digit 9 uses u58_methode; others use u00_methode.
        /// </summary>
        private void uC3_methode()
        {
            if ( l_kontonr[1] <  9 )
                u00_methode();
            else
                u58_methode();
        }
        /// <summary>
        /// First digit 9 uses u58_methode; others use u15_methode.
        /// </summary>
        private void uC4_methode()
        {
            if ( l_kontonr[1] <  9 )
                u15_methode();
            else
                u58_methode();
        }
        /// <summary>
        /// Dispatches by value ranges: two ranges go to u75_methode, three to u29_methode, one to
        /// u00_methode, and three are accepted unchecked. Values outside all of them fail with code
        /// '1'.
        /// </summary>
        private void uC5_methode()
        {
            const long w1 =  100000L;
            const long w2 =  899999L;
            const long w3 =  100000000L;
            const long w4 =  899999999L;
            const long w5 =  1000000000L;
            const long w6 =  1999999999L;
            const long w7 =  4000000000L;
            const long w8 =  6999999999L;
            const long w9 =  9000000000L;
            const long w10 =  9999999999L;
            const long w11 =  3000000000L;
            const long w12 =  3999999999L;
            const long w13 =  30000000L;
            const long w14 =  59999999L;
            const long w15 =  7000000000L;
            const long w16 =  7099999999L;
            const long w17 =  8500000000L;
            const long w18 =  8599999999L;
            long w19;
            w19 = Convert.ToInt64(ConvertIntegerToString(l_kontonr));
            if (    (w19 >= w1  &&  w19 <= w2)
                ||  (w19 >= w3  &&  w19 <= w4) )
            {
                u75_methode();
                return;
            }
            if (    (w19 >= w5  &&  w19 <= w6)
                ||  (w19 >= w7  &&  w19 <= w8)
                ||  (w19 >= w9  &&  w19 <= w10) )
            {
                u29_methode();
                return;
            }
            if ( w19 >= w11  &&  w19 <= w12 )
            {
                u00_methode();
                return;
            }
            if (    (w19 >= w13  &&  w19 <= w14)
                ||  (w19 >= w15  &&  w19 <= w16)
                ||  (w19 >= w17  &&  w19 <= w18) )
            {
                u09_methode();
                return;
            }
            l_meldung = "Die Kontonummer ist falsch.".ToCharArray();
            l_retcode = K_RETCODE_PRFZIF;
        }
        /// <summary>
        /// Presets the sum from the first digit, where 4 and 8 fail with code '1'. It then adds
        /// alternating weights over indices 2 to 9: 9, 7, 5, 3 doubled with digit sums and 8, 6, 4,
        /// 2 plain.
        /// </summary>
        private void uC6_methode()
        {
            switch (l_kontonr[1])
            {
                case 0  :   w_summe = 30;
                            break;
                case 1  :   w_summe = 33;
                            break;
                case 2  :   w_summe = 36;
                            break;
                case 3  :   w_summe = 38;
                            break;
                case 5  :   w_summe = 41;
                            break;
                case 6  :   w_summe = 43;
                            break;
                case 7  :   w_summe = 31;
                            break;
                case 9  :   w_summe = 40;
                            break;
                default :   l_meldung = "Die Kontonummer ist falsch.".ToCharArray();
                            l_retcode = K_RETCODE_PRFZIF;
                            return;
            }
            for (i = 9; i >= 3; i -= 2 )
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe += w_produkt % 10 + w_produkt / 10;
                w_summe +=l_kontonr[i-1];
            }
            w_summe = 10 - w_summe % 10;
            w_prfzif = w_summe % 10;
        }
        /// <summary>
        /// u63_methode first. In check mode any failure or mismatch resets the code, sets the
        /// compared digit back to index 10 and retries with u06_methode.
        /// </summary>
        private void uC7_methode()
        {
            u63_methode();
            if (    l_retcode != K_RETCODE_OKAY 
                ||  w_prfzif != w_prfzif_eingabe)
                if ( w_kontonr_neu == 0 )
                {
                    w_prfzif_eingabe =  l_kontonr[10];
                    l_retcode = K_RETCODE_OKAY;
                    w_summe = 0;
                    u06_methode();
                }
        }
        /// <summary>
        /// Runs u00_methode, then u04_methode, then u07_methode. The last two can fail on remainder
        /// 1, so the code is reset before the next try. This runs in both modes.
        /// </summary>
        private void uC8_methode()
        {
            u00_methode();
            if ( w_prfzif !=  w_prfzif_eingabe )
            {
                w_summe = 0;
                u04_methode();
                if (    l_retcode != K_RETCODE_OKAY 
                    ||  w_prfzif != w_prfzif_eingabe)
                {
                    l_retcode = K_RETCODE_OKAY;
                    w_summe = 0;
                    u07_methode();
                }
            }
        }
        /// <summary>
        /// u00_methode, then u07_methode with w_summe reset, in both modes.
        /// </summary>
        private void uC9_methode()
        {
            u00_methode();
            if ( w_prfzif !=  w_prfzif_eingabe )
            {
                w_summe = 0;
                u07_methode();
            }
        }
        /// <summary>
        /// Prefix 5 7 is accepted unchecked; all others use u20_methode.
        /// </summary>
        private void uD0_methode()
        {
            if (    l_kontonr[1] == 5  &&  l_kontonr[2] == 7)
                u09_methode();
            else
                u20_methode();
        }
        /// <summary>
        /// First digits 7 and 8 are rejected; all others run u00_methode on top of a preset total
        /// of 31.
        /// </summary>
        private void uD1_methode()
        {
            if ( l_kontonr[1] == 7  ||  l_kontonr[1] == 8 )
            {
                l_meldung = "Die Kontonummer ist ungueltig.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
            }
            else
            {
                w_summe = 31;
                u00_methode();
            }
        }
        /// <summary>
        /// Tries u95_methode, which may accept by range, then u00_methode and u68_methode,
        /// resetting w_summe before each.
        /// </summary>
        private void uD2_methode()
        {
            u95_methode();
            if ( w_prfzif !=  w_prfzif_eingabe )
            {
                w_summe = 0;
                u00_methode();
            }
            if ( w_prfzif !=  w_prfzif_eingabe )
            {
                w_summe = 0;
                u68_methode();
            }
        }
        /// <summary>
        /// u00_methode, then u27_methode with w_summe reset.
        /// </summary>
        private void uD3_methode()
        {
            u00_methode();
            if ( w_prfzif !=  w_prfzif_eingabe )
            {
                w_summe = 0;
                u27_methode();
            }
        }
        /// <summary>
        /// First digit 0 is rejected; others run u00_methode on top of a preset total of 29.
        /// </summary>
        private void uD4_methode()
        {
            if ( l_kontonr[1] == 0 )
            {
                l_meldung = "Die Kontonummer ist ungueltig.".ToCharArray();
                l_retcode = K_RETCODE_KONTONR;
            }
            else
            {
                w_summe = 29;
                u00_methode();
            }
        }
        /// <summary>
        /// Keeps the weighted sum of indices 9 to 4 in w_quersum. Indices 3 and 4 both 9 add 8 × 9
        /// and use modulus 11 only. Otherwise moduli 11, 7 and 10 are tried on the same total in
        /// turn, in both modes; e.g. modulus 10 turns 43 into 7.
        /// </summary>
        private void uD5_methode()
        {
            w_quersum =   l_kontonr[9] * 2
                      +   l_kontonr[8] * 3
                      +   l_kontonr[7] * 4
                      +   l_kontonr[6] * 5
                      +   l_kontonr[5] * 6
                      +   l_kontonr[4] * 7;
            if ( l_kontonr[3] == 9  && l_kontonr[4] == 9)
            {
                w_summe = w_quersum + l_kontonr[3] * 8;
                z01_divide_11();
            }
            else
            {
                w_summe = w_quersum;
                z01_divide_11();
                if ( w_prfzif != w_prfzif_eingabe )
                {
                    w_rest = w_quersum % 7;
                    if ( w_rest == 0 )
                        w_prfzif = 0;
                    else
                        w_prfzif = (7 - w_rest) % 10;
                }
                if ( w_prfzif != w_prfzif_eingabe )
                {
                    w_rest = w_quersum % 10;
                    if ( w_rest == 0 )
                        w_prfzif = 0;
                    else
                        w_prfzif = (10 - w_rest) % 10;
                }
            }
        }
        /// <summary>
        /// u07_methode, then u03_methode and u00_methode, with the code and w_summe reset between
        /// tries.
        /// </summary>
        private void uD6_methode()
        {
                u07_methode();
                if (    w_prfzif != w_prfzif_eingabe
                    ||  l_retcode != K_RETCODE_OKAY )
                {
                    l_retcode = K_RETCODE_OKAY;
                    w_summe = 0;
                    u03_methode();
                }
                if ( w_prfzif != w_prfzif_eingabe )
                {
                    w_summe = 0;
                    u00_methode();
                }
        }
        /// <summary>
        /// Alternating weights as in u00_methode, but the digit is the last digit of the total
        /// itself rather than 10 minus it, e.g. total 23 → 3.
        /// </summary>
        private void uD7_methode()
        {
            for (i = 9; i >= 1; i -= 2)
            {
                w_produkt = l_kontonr[i] * 2;
                w_summe  +=  w_produkt % 10  +  w_produkt / 10;
                if ( i > 1 )
                    w_summe +=  l_kontonr[i-1];
            }
        w_prfzif = w_summe % 10;
    }
    /// <summary>
    /// A nonzero first digit uses u00_methode. With index 1 zero, values from w1 to w2 are accepted
    /// unchecked and all others fail with code '1'.
    /// </summary>
    private void uD8_methode()
    {
        const long w1 = 10000000;
        const long w2 = 99999999;
        long w3 = Convert.ToInt64(ConvertIntegerToString(l_kontonr));
        if ( l_kontonr[1] > 0 )
            u00_methode();
        else
            if ( w3 >= w1  &&  w3 <= w2 )
                u09_methode();
            else
            {
                l_meldung = "Die Kontonummer ist falsch.".ToCharArray();
                l_retcode = K_RETCODE_PRFZIF;
            }
    }
    /// <summary>
    /// u00_methode, then u10_methode and u18_methode, with the code and w_summe reset before each
    /// retry.
    /// </summary>
    private void uD9_methode()
    {
        u00_methode();
        if (    w_prfzif !=  w_prfzif_eingabe
            ||  l_retcode != K_RETCODE_OKAY )
        {
            l_retcode = K_RETCODE_OKAY;
            w_summe = 0;
            u10_methode();
        }
        if (    w_prfzif !=  w_prfzif_eingabe
            ||  l_retcode != K_RETCODE_OKAY )
        {
            l_retcode = K_RETCODE_OKAY;
            w_summe = 0;
            u18_methode();
        }
    }
    /// <summary>
    /// u00_methode on top of a preset total of 7.
    /// </summary>
    private void uE0_methode()
    {
        w_summe =  7;
        u00_methode();
    }

    /// <summary>
    /// Reached when no rule matches the method code.
    /// </summary>
    private void u_fehler()
    {
        l_meldung = "Falsche Kennziffer fuer die Berechnungsmethode.".ToArray();
        l_retcode = K_RETCODE_METHODE;
    }

        /// <summary>
        /// Looks up the rule by name through reflection among non-public instance methods.
        /// </summary>
        private void u_methode()
        {
            Type testType = typeof(BT_PruefKontonummer);
            MethodInfo[] testMethodInfo = testType.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
            // The lookup is case-sensitive, so the code must match the rule suffix exactly: "A0"
            // reaches uA0_methode, while "a0" ends in u_fehler.
            MethodInfo _methode = testType.GetMethod("u" + l_methode + "_methode", BindingFlags.NonPublic | BindingFlags.Instance);
            if (_methode != null)
            {
                // No arguments are passed, since rules work only on fields. An exception inside a
                // rule reaches the caller wrapped in TargetInvocationException.
                _methode.Invoke(this, null);
            }
            else
            {
                u_fehler();
            }
        }

        #region Converter-Methods
        /// <summary>
        /// converts an int[] array into an Sting and returns it.
        /// </summary>
        private static String ConvertIntegerToString(int[] kontonr)
        {
            // Concatenates all eleven slots, index 0 included, so the string has eleven
            // characters. The callers' Convert.ToInt64 then drops leading zeros, e.g.
            // "00012345678" → 12345678.
            String tempstring = "";
            for (int i = 0; i < kontonr.Count(); i++)
            {
                tempstring += kontonr[i].ToString();
            }
            return tempstring;
        }
        #endregion //Converter-Methods

    }
    
}
