// Schema- und Beziehungsdeklarationen des Entitydatenmodells "Entities" (Metadaten in src/EFModelle):
// das Entity Framework lädt die Entitätsklassen dieser Assembly nur mit EdmSchemaAttribute und
// ordnet die Navigationseigenschaften über diese Beziehungen zu.
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell;

[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "AdminZuBerechtigungsstufen", "Berechtigungsstufen", RelationshipMultiplicity.Many, typeof(Berechtigungsstufen), "Admin", RelationshipMultiplicity.Many, typeof(Admin))]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_AgenturnummernZuKennungen_Agenturnummern", "Agenturnummern", RelationshipMultiplicity.One, typeof(Agenturnummern), "AgenturnummernZuKennungen", RelationshipMultiplicity.Many, typeof(AgenturnummernZuKennungen), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_AgenturnummernZuRechte_Agenturnummern", "Agenturnummern", RelationshipMultiplicity.One, typeof(Agenturnummern), "AgenturnummernZuRechte", RelationshipMultiplicity.Many, typeof(AgenturnummernZuRechte), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_Benutzer_Agenturnummern", "Agenturnummern", RelationshipMultiplicity.One, typeof(Agenturnummern), "Benutzer", RelationshipMultiplicity.Many, typeof(Benutzer), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "AgenturnummernZuBerechtigungsstufen", "Berechtigungsstufen", RelationshipMultiplicity.Many, typeof(Berechtigungsstufen), "Agenturnummern", RelationshipMultiplicity.Many, typeof(Agenturnummern))]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "AgenturnummernZuDepots", "Depots", RelationshipMultiplicity.Many, typeof(Depots), "Agenturnummern", RelationshipMultiplicity.Many, typeof(Agenturnummern))]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "AgenturnummernZuRollen", "Rollen", RelationshipMultiplicity.Many, typeof(Rollen), "Agenturnummern", RelationshipMultiplicity.Many, typeof(Agenturnummern))]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_AgenturnummernZuRechte_Rechte", "Rechte", RelationshipMultiplicity.One, typeof(Rechte), "AgenturnummernZuRechte", RelationshipMultiplicity.Many, typeof(AgenturnummernZuRechte), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_BenutzerZuKennungen_Benutzer", "Benutzer", RelationshipMultiplicity.One, typeof(Benutzer), "BenutzerZuKennungen", RelationshipMultiplicity.ZeroOrOne, typeof(BenutzerZuKennungen), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "RechteZuBerechtigungsstufen", "Rechte", RelationshipMultiplicity.Many, typeof(Rechte), "Berechtigungsstufen", RelationshipMultiplicity.Many, typeof(Berechtigungsstufen))]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuDepots_Depot", "Depots", RelationshipMultiplicity.One, typeof(Depots), "RollenZuDepots", RelationshipMultiplicity.Many, typeof(RollenZuDepots), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_KennungenZuFreigaben_WergibtFrei", "WergibtFrei", RelationshipMultiplicity.One, typeof(WergibtFrei), "KennungenZuFreigaben", RelationshipMultiplicity.Many, typeof(KennungenZuFreigaben), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_KennungenZuRechte_Rechte", "Rechte", RelationshipMultiplicity.One, typeof(Rechte), "KennungenZuRechte", RelationshipMultiplicity.Many, typeof(KennungenZuRechte), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_RechtegruppenZuRechte_Rechte", "Rechte", RelationshipMultiplicity.One, typeof(Rechte), "RechtegruppenZuRechte", RelationshipMultiplicity.Many, typeof(RechtegruppenZuRechte), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_RechteZuDepots_Rechte", "Rechte", RelationshipMultiplicity.One, typeof(Rechte), "RechteZuDepots", RelationshipMultiplicity.Many, typeof(RechteZuDepots), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_RechteZuTarife_Rechte", "Rechte", RelationshipMultiplicity.One, typeof(Rechte), "RechteZuTarife", RelationshipMultiplicity.Many, typeof(RechteZuTarife), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuRechte_Rechte", "Rechte", RelationshipMultiplicity.One, typeof(Rechte), "RollenZuRechte", RelationshipMultiplicity.Many, typeof(RollenZuRechte), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "RechteZuWergibtFrei", "WergibtFrei", RelationshipMultiplicity.Many, typeof(WergibtFrei), "Rechte", RelationshipMultiplicity.Many, typeof(Rechte))]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_RechtegruppenZuRechte_Rechtegruppen", "Rechtegruppen", RelationshipMultiplicity.One, typeof(Rechtegruppen), "RechtegruppenZuRechte", RelationshipMultiplicity.Many, typeof(RechtegruppenZuRechte), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "RechtegruppenZuRechtegruppen", "Rechtegruppen1", RelationshipMultiplicity.Many, typeof(Rechtegruppen), "Rechtegruppen", RelationshipMultiplicity.Many, typeof(Rechtegruppen))]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "RollenZuRechtegruppen", "Rollen", RelationshipMultiplicity.Many, typeof(Rollen), "Rechtegruppen", RelationshipMultiplicity.Many, typeof(Rechtegruppen))]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_RechteZuTarife_Tarife", "Tarife", RelationshipMultiplicity.One, typeof(Tarife), "RechteZuTarife", RelationshipMultiplicity.Many, typeof(RechteZuTarife), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuTarife_Rollen", "Rollen", RelationshipMultiplicity.One, typeof(Rollen), "RollenZuTarife", RelationshipMultiplicity.Many, typeof(RollenZuTarife), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_RollenZuTarife_Tarife", "Tarife", RelationshipMultiplicity.One, typeof(Tarife), "RollenZuTarife", RelationshipMultiplicity.Many, typeof(RollenZuTarife), true)]
[assembly: EdmRelationshipAttribute("BenutzerverwaltungSqlCE", "FK_ZebraRollenZuKennungen_ZebraRollen", "ZebraRollen", RelationshipMultiplicity.One, typeof(ZebraRollen), "ZebraRollenZuKennungen", RelationshipMultiplicity.Many, typeof(ZebraRollenZuKennungen), true)]
