using System.Net.Mail;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Security.Cryptography;

namespace SV_offlineHlper
{
    // HINWEIS: Mit dem Befehl "Umgestalten" im Kontextmenü können Sie den Schnittstellennamen "ISV_offlineHlper" sowohl in Code als auch in Konfigurationsdatei ändern.
    [ServiceContract]
    public interface ISV_offlineHlper
    {
        [OperationContract]
        string SendMail(string msg);
    }
}
