/*
 * Requires one settable BT_Wunschbestatter property.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{

    public interface IBT_AntragBestattung
    {

        BT_Wunschbestatter Wunschbestatter { get; set; }

    }

}
