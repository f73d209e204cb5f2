/*
 * Part of service class D: a private static helper that hands a mail message to a fresh
 * BT_SendMail and returns its string result unchanged.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Configuration;
using System.ServiceModel.Channels;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.ServiceModel.Web;


namespace CalneDex.SV  
{
    public partial class D : ID
    {
        // Mails versenden
        static private System.String SendMail( System.Net.Mail.MailMessage msg)
        {
            // A new sender is created per call, so D keeps no mail state between messages.
            SYRIVO.Net.BL.Basis.SendMail.BT_SendMail tmpSendMail = new SYRIVO.Net.BL.Basis.SendMail.BT_SendMail();
            return tmpSendMail.SendMail(msg);
        }

    }
}
