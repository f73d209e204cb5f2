namespace SYRIVO.Net.BL.Kundendatenbank.KudbSvc
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://KundenDB.versicherer.example", ConfigurationName="KudbSvc.KundenDB")]
    public interface KundenDB
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/AngeboteLaden", ReplyAction="http://KundenDB.versicherer.example/KundenDB/AngeboteLadenResponse")]
        SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot[] AngeboteLaden(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kuSuche, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot angSuche);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/AngeboteKundeLaden", ReplyAction="http://KundenDB.versicherer.example/KundenDB/AngeboteKundeLadenResponse")]
        SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot[] AngeboteKundeLaden(out SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde ku, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong KuID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/AngeboteArbeitgeberLaden", ReplyAction="http://KundenDB.versicherer.example/KundenDB/AngeboteArbeitgeberLadenResponse")]
        SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot[] AngeboteArbeitgeberLaden(out SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber ag, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong agID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/AngebotKundeSpeichern", ReplyAction="http://KundenDB.versicherer.example/KundenDB/AngebotKundeSpeichernResponse")]
        void AngebotKundeSpeichern(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde ku, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot ang);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/AngebotKundeArbeitgeberSpeichern", ReplyAction="http://KundenDB.versicherer.example/KundenDB/AngebotKundeArbeitgeberSpeichernResponse")]
        void AngebotKundeArbeitgeberSpeichern(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde ku, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber ag, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot ang);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/AngebotLoeschen", ReplyAction="http://KundenDB.versicherer.example/KundenDB/AngebotLoeschenResponse")]
        void AngebotLoeschen(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong AngID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/ArbeitgeberLaden", ReplyAction="http://KundenDB.versicherer.example/KundenDB/ArbeitgeberLadenResponse")]
        SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber[] ArbeitgeberLaden(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber agSuche);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/KundenLaden", ReplyAction="http://KundenDB.versicherer.example/KundenDB/KundenLadenResponse")]
        SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde[] KundenLaden(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kusuche, bool exaktMatch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/KundenLoeschen", ReplyAction="http://KundenDB.versicherer.example/KundenDB/KundenLoeschenResponse")]
        void KundenLoeschen(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong KuID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/AngebotKomplett", ReplyAction="http://KundenDB.versicherer.example/KundenDB/AngebotKomplettResponse")]
        SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot AngebotKomplett(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong AngID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/AddDokumente", ReplyAction="http://KundenDB.versicherer.example/KundenDB/AddDokumenteResponse")]
        void AddDokumente(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong AngID, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument[] dokumente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/LadeDokumente", ReplyAction="http://KundenDB.versicherer.example/KundenDB/LadeDokumenteResponse")]
        SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument[] LadeDokumente(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong AngID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/LadeDokumenteEckdaten", ReplyAction="http://KundenDB.versicherer.example/KundenDB/LadeDokumenteEckdatenResponse")]
        SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument[] LadeDokumenteEckdaten(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong AngID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/LadeDokument", ReplyAction="http://KundenDB.versicherer.example/KundenDB/LadeDokumentResponse")]
        SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument LadeDokument(out ulong angId, out ulong kuId, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong dokId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/DokumentLoeschen", ReplyAction="http://KundenDB.versicherer.example/KundenDB/DokumentLoeschenResponse")]
        void DokumentLoeschen(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong dokId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://KundenDB.versicherer.example/KundenDB/HatAngebot", ReplyAction="http://KundenDB.versicherer.example/KundenDB/HatAngebotResponse")]
        bool HatAngebot(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong angId);
    }
}
