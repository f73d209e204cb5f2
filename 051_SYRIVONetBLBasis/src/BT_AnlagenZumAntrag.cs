namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Infoklasse für die benötigten Anlagen bzur Antragsanlage im KLV
    /// </summary>
    public enum BT_AnlagenZumAntrag
    { 
        /// <summary> Antragsmappe - Krankenversicherung</summary> 
        LV100_820,
        /// <summary> Antrag auf Krankenversicherung für Auszubildende</summary> 
        LV100_821,   
        /// <summary> Antragsmappe - Krankenhaustagegeld</summary> 
        LV100_822,   
        /// <summary> Antragsmappe - Pflegerentenversicherung</summary> 
        LV100_823,   
        /// <summary> Anlage vorvertragliche Informationen</summary> 
        GS189,   
        /// <summary> Risikofragen-JESSC</summary> 
        LV100_825,   
        /// <summary> Meldung Gesundheitszustand</summary> 
        L854,   
        /// <summary> Erklärung des Antragstellers</summary> 
        L857,   
        /// <summary> Allgemeine Informationen über Krankenversicherung</summary> 
        LV005_800,   
        /// <summary> Merkblatt - Krankheitsbedingte Leistungsausschluss</summary> 
        L098,   
        /// <summary> Merkbl - Ausschl.bet. Leistung - Aut./-handeln</summary> 
        L098_001,   
        /// <summary> Merkbl - Ausschl.bet. Leistung - Auge</summary> 
        L098_003,   
        /// <summary> Antrag und Einwilligungserklärung</summary> 
        LV000_800,   
        /// <summary> Basis Tarif Muster</summary> 
        LV000_801,   
        /// <summary> Entscheidungshilfe Basis Tarif + Zusatzversicherung</summary> 
        NL010,
        /// <summary> Antrag und Einwilligung f. Kinder</summary> 
        LV000_811,   
        /// <summary> Antrag und Einverständnis persönliche Merkmale</summary>
        LV110_878,
        /// <summary> Erklärung des gesetzlichen Vertreters</summary> 
        L300,   
        /// <summary> Information Requirements</summary> 
        VB077,   
        /// <summary> Entscheidungshilfe</summary> 
        LV110_826,   
        /// <summary> Merkblatt für Auszubildende</summary> 
        LV110_841,   
        /// <summary> BKV - Entscheidungshilfe - Krankheitsbedingte Leistu</summary> 
        BA276,   
        /// <summary> Entscheidungshilfe - Krankheitsbedingte Leistungsaus</summary> 
        BA272,   
        /// <summary> Erklärung des gesetzlichen Vertreters - UVG</summary> 
        L300_002,   
        /// <summary> Erklärung des gesetzlichen Vertreters und Ei</summary> 
        L002,   
        /// <summary>  Anlage Arbeitstätigkeit - Eigenschaften 1 von 2</summary> 
        BA358,   
        /// <summary> Anlage Arbeitstätigkeit - Eigenschaften 2 von 2</summary> 
        BA359,   
        /// <summary> Anlage Arbeitstätigkeit - Gefährdung 1 von 2</summary> 
        BA360,   
        /// <summary> Anlage Arbeitstätigkeit - Gefährdung 2 von 2</summary> 
        BA361,   
        /// <summary> Anlage Arbeitstätigkeit - Arbeitszimmer</summary> 
        BA362,
        /// <summary> Anlage Arbeitstätigkeit - Weiteres</summary> 
        BA363,   
	    /// <summary> AL - Nächtliches Arbeiten</summary> 
        BA450,
        /// <summary> AL - Betonbauer</summary> 
        BA542,
        /// <summary> AL - Rohrleitungsbauer</summary> 
        BA544,
        /// <summary> AL - Tiefbau</summary> 
        BA549,
	    /// <summary> AL - Fleischer</summary> 
        BA647,
        /// <summary> AL - Röhren</summary> 
        BA656,
        /// <summary> AL - Gas-, Wasser-, Kanalisationsmonteur</summary>  
        BA659,
        /// <summary> AL - Gerüstbauer</summary> 
        BA746,
        /// <summary> AL -  Schornstseinfeger</summary> 
        BA809,
        /// <summary> AL - ETA - Tierpfleger</summary> 
        BA832,
	    /// <summary> AL - Trockenbauer</summary> 
        BA958,
        /// <summary> Leistungsausschluss - Schwangerschaft</summary>  
        BA273,
        /// <summary> Arbeitsausschluss für gefährliche Arbeiten</summary> 
        XX300_001,   
        /// <summary> ZALRORIX - Alle Versicherungen</summary> 
        KV157,   
        /// <summary> ZALRORIX -  Antragsschreiben ohne Tarifangaben LV11</summary> 
        KV160,   
        /// <summary> PKV -  BSI</summary> 
        KV372,   
        /// <summary> PKV -  BSI-PKV AD-UA</summary> 
        KV383,   
        /// <summary> PKV -  Actimonda</summary> 
        KV371,   
        /// <summary> PKV -  ARAG</summary> 
        KV379,   
        /// <summary> PKV -  Barmenia</summary> 
        KV368,   
        /// <summary> PKV -  Central Krankenversicherung</summary> 
        KV373,   
        /// <summary> PKV -  DKV</summary> 
        KV380,   
        /// <summary> PKV -  Gothaer</summary> 
        KV382,   
        /// <summary> PKV -  Hallesche</summary> 
        KV374,   
        /// <summary> PKV -  Hanse-Merkur</summary> 
        KV381,  
        /// <summary> PKV -  HALLESCHE, HDI, VICTORIA - Auslg, MEDICAL</summary> 
        KV375,   
        /// <summary> PKV -  HANSE-MERKU, VICTORIA - Auslg, MEDICAL</summary> 
        KV156,   
        /// <summary> PKV -  Victoria - Auslg, MEDICAL</summary>
        KV361,
        /// <summary> PKV -  Inter</summary> 
        KV362,   
        /// <summary> PKV -  Inter - Einfügeseite</summary>
        KV378,
        /// <summary> PKV -  Ergo Direkt</summary> 
        KV363,   
        /// <summary> PKV -  KarstadtQuelle</summary> 
        KV364,   
        /// <summary> PKV -  LVM</summary> 
        KV365,   
        /// <summary> PKV -  Münchener Verein</summary> 
        KV366,   
        /// <summary> PKV -  R + V</summary>
        KV376,
        /// <summary> PKV -  Mannheimer BAK</summary> 
        KV367,   
        /// <summary> PKV -  Mannheimer</summary> 
        KV360,   
        /// <summary> PKV -  Signal</summary> 
        KV377,   
        /// <summary> PKV -  NV Versicherungen</summary> 
        KV369,   
        /// <summary> PKV -  Universa</summary> 
        KV370,   
        /// <summary> Personenbezogene GS - G.S.L </summary> 
        LV110_803,   
        /// <summary> Personenbezogene GS - LV100</summary> 
        LV110_806,   
        /// <summary> Personenbezogene GS - DKV </summary> 
        LV110_812,   
        /// <summary> Personenbezogene GS - NV-Versicherungen</summary> 
        LV110_809,   
        /// <summary> Personenbezogene GS - BSI</summary> 
        LV110_815,   
        /// <summary> Personenbezogene GS - VICTORIA</summary> 
        LV110_818,   
        /// <summary> Personenbezogene GS - GOTHAER</summary> 
        LV110_824,   
        /// <summary> Personenbezogene GS - HALLESCHE</summary> 
        LV110_828,   
        /// <summary> Personenbezogene GS - LVM</summary> 
        LV110_831,   
        /// <summary> Personenbezogene GS - ARAG</summary> 
        LV110_834,   
        /// <summary> Personenbezogene GS - INTER</summary> 
        LV110_837,   
        /// <summary> Personenbezogene GS - HANSE MERKUR</summary> 
        LV110_839,   
        /// <summary> Personenbezogene GS - KARSTADT QUELLE</summary> 
        LV110_843,   
        /// <summary> Personenbezogene GS - MANNHEIMER BAK</summary> 
        LV110_851,
        /// <summary> Personenbezogene GS - SIGNAL</summary> 
        LV110_845,   
        /// <summary> Personenbezogene GS - ERGO DIREKT</summary> 
        LV110_849,   
        /// <summary> Personenbezogene GS - BARMENIA</summary> 
        LV110_854,   
        /// <summary> Personenbezogene GS - MÜNCHENER VEREIN</summary> 
        LV110_858,   
        /// <summary> Personenbezogene GS - AXA</summary> 
        LV110_860,   
        /// <summary> Personenbezogene GS - unilO</summary> 
        LV110_864,   
        /// <summary> Personenbezogene GS - GENERALI</summary> 
        LV110_870,   
        /// <summary> Personenbezogene GS - CENTRAL</summary> 
        LV110_874,   
        /// <summary> Personenbezogene GS - ACTIMONDA</summary>
        LV110_876,
        /// <summary> Personenbezogene GS - VOLKSWOHL BUND</summary> 
        LV110_881,   
        /// <summary> Personenbezogene GS - SIGNAL IDUNA UA</summary> 
        LV110_884,   
        /// <summary> Personenbezogene GS - Basler</summary> 
        LV110_887,   
        /// <summary> Personenbezogene GS - ERGO (Europäische)</summary>
        LV110_890,
        /// <summary> Personenbezogene GS - AachenMünchener</summary>
        LV110_868,
        /// <summary> Personenbezogene GS - LVM Unfall</summary>
        LV110_856,
        /// <summary> sonstige Erklärungen zum Antrag</summary>
        ZusaetzlicheErklaerungen,
        BA981AngebotWithBiometrieKomponenten,
    }
} 
