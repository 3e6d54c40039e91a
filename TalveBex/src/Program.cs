using System;
using System.Security.Cryptography;
using System.Net;


namespace TalveBex
{
    /// <summary>
    /// This class is used to perform opertions or used as a storage for common used functions, used in one or all 
    /// application programs.
    /// </summary>
    public class Program
    {
        #region Methods

        /// <summary>
        /// When called send email to recipient.
        /// </summary>
        /// <param name="productName"></param>
        public static void ClosingProgram(string productName)
        {
            // Missing keys become empty strings.
            string userEmail = AppConfig.GetKeyValue("UserEmail") == null ?
                                              "" : AppConfig.GetKeyValue("UserEmail");

            string ccEmail = AppConfig.GetKeyValue("CCEmail") == null ?
                                           "" : AppConfig.GetKeyValue("CCEmail");
            string bodyMsg = string.Empty;
            string pcName = GetPCName();
            string ipAddress = GetIPAddress();

            bodyMsg = "Hi," + Environment.NewLine;
            bodyMsg += "The " + productName + " has stopped/closed on:" + Environment.NewLine;
            bodyMsg += "PC - " + pcName + Environment.NewLine;
            bodyMsg += "IP Address - " + ipAddress + Environment.NewLine;
            bodyMsg += "Kind Regards," + Environment.NewLine;
            bodyMsg += productName + " Admin.";

            // No mail is sent unless UserEmail is set. UserEmail is passed as the To address and
            // CCEmail as the CC address. The sender is always the fixed no-reply address.
            if (userEmail.Length > 0)
            {
                if (ccEmail.Length > 0)
                    Email.SendEmail(userEmail, ccEmail, "donotreply@notify.example", productName + " Admin", productName + " is shutting down at - " + DateTime.Now.ToString(), bodyMsg, productName);
                else
                    Email.SendEmail(userEmail, "donotreply@notify.example", productName + " Admin", productName + " is shutting down at - " + DateTime.Now.ToString(), bodyMsg, productName);
            }

        }

        public static string GetPCName()
        {
            string myHost = Dns.GetHostName();  // gives this machine's host name..
            return myHost;
        }

        public static string GetIPAddress()
        {
            // Resolution failure throws to the caller.
            IPAddress[] addressList = Dns.GetHostAddresses(Dns.GetHostName()); // gets of IP addresss associated with the specified DN
            // Each IPAddress instance holds the address of the clients.
            string myIpAddress = "";
            foreach (IPAddress ip in addressList)
            {
                // Every address gets a trailing newline, so the result ends with one. With no
                // addresses it is an empty string.
                myIpAddress += ip.ToString() + Environment.NewLine;
            }
            return myIpAddress;
        }

        #endregion Methods
    }
}
