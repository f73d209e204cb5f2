/*
 * Holds four nullable decimal parameters, a nullable Heubeck flag and an optional balance-sheet
 * date; null in any of them means not supplied.
 */
using System;


namespace SYRIVO.Net.DM.Zendelio.Leben
{

    public interface IBT_BarwertParameter
    {

        decimal? DynamikAnwartschaft { get; set; }
        decimal? DynamikRente        { get; set; }

        decimal? Fluktuation      { get; set; }
        decimal? Zins             { get; set; }

        bool? FluktuationNachHeubeck { get; set; }

        DateTime? Bilanzstichtag_DateTime { get; set; }

    }

}
