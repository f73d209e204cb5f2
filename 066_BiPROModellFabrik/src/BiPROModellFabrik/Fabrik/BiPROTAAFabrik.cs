/*
 * Creates empty offers and applications wrapped in access objects. It also builds an application
 * holding one blank sales product, and the caller's type argument picks the wrapper type for that
 * product. The nested factory maps each supported wrapper type to a constructor lambda, so the
 * generic method can create the concrete subtype without reflection.
 */
namespace BiPROModellFabrik.Fabrik
{
    using System;
    using System.Collections.Generic;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
    using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;

    public static class BiPROTAAFabrik
    {
        public static IBiPROZugriffAngebot ErzeugeAngebot()
        {
            return new BiPROZugriffAngebot(new BT_Angebot());
        }

        public static IBiPROZugriffAntrag ErzeugeAntrag()
        {
            return new BiPROZugriffAntrag(new BT_Antrag());
        }

        public static T ErstelleNeuesAntragMitLeeremVerkaufsprodukt<T>() where T : BiPROZugriffVerkaufsprodukt
        {
            BT_Antrag antrag = new BT_Antrag();
            BT_Verkaufsprodukt verkaufsprodukt = new BT_Verkaufsprodukt();
            // The same verkaufsprodukt instance is the list's only entry and is also handed to the
            // wrapper, so edits through the returned wrapper reach the application.
            antrag.Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt> { verkaufsprodukt };

            BiPROZugriffAntrag antragsZugriff = new BiPROZugriffAntrag(antrag);

            return BiPROZugriffVerkaufsProduktFabrik.KonstruiereZugriff<T>(verkaufsprodukt, antragsZugriff);
        }

        private static class BiPROZugriffVerkaufsProduktFabrik
        {
            private delegate BiPROZugriffVerkaufsprodukt BaseTypeConstructor(BT_Verkaufsprodukt verkaufsProdukt, BiPROZugriffAntrag zugriff);

            private static readonly Dictionary<Type, BaseTypeConstructor> mTypeConstructors = new Dictionary<Type, BaseTypeConstructor>
            {
                { typeof(BiPROZugriffVerkaufsproduktTorrania), (verkaufsProdukt, zugriff) => new BiPROZugriffVerkaufsproduktTorrania(verkaufsProdukt, zugriff) },
                { typeof(BiPROZugriffVerkaufsprodukt), (verkaufsProdukt, zugriff) => new BiPROZugriffVerkaufsprodukt(verkaufsProdukt, zugriff) }
            };

            public static T KonstruiereZugriff<T>(BT_Verkaufsprodukt verkaufsProdukt, BiPROZugriffAntrag zugriff) where T : BiPROZugriffVerkaufsprodukt
            {
                // Lookup is by exact type: T must be one of the two registered types, otherwise
                // the indexer throws KeyNotFoundException. The cast holds because each lambda
                // builds the type it is keyed by.
                T result = (T)mTypeConstructors[typeof(T)](verkaufsProdukt, zugriff);
                return result;
            }
        }
    }
}
