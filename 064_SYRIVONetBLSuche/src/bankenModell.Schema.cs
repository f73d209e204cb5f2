// Das Entity Framework lädt die Entitätsklassen dieser Assembly (sBlz) nur mit EdmSchemaAttribute.
using System.Data.Entity.Core.Objects.DataClasses;

[assembly: EdmSchemaAttribute()]
