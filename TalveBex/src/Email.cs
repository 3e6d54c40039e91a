using System;
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;


namespace TalveBex
{
    /// <summary>
    /// The Email class contains a collection of functions, used to send detailed email to email address 
    /// provided at function execution.
    /// </summary>
    public class Email
    {
        #region Methods

        /// <summary>
        /// This function is used to send emails through the configured smtp server, 
        /// to, from and display name are also parameters that need to be provided.
        /// </summary>
        /// <param name="toAddress"></param>
        /// <param name="fromAddress"></param>
        /// <param name="fromDisplayName"></param>
        /// <returns>Returns a message indicating "Sent" if successful and if failure, the occurred exception message..</returns>
        public static string SendEmail(string toAddress, string fromAddress, string fromDisplayName, string subject, string body, string productName)
        {
            // Every exception, from an invalid address to an SMTP failure, is caught and its
            // message returned. Callers must compare the result with "Sent" to detect success.
            try
            {
                // Machine details are looked up before sending. A DNS failure here stops the send
                // and its message is returned.
                string pcName = Program.GetPCName();
                string ipAddress = Program.GetIPAddress();

                SmtpClient smtpClient = new SmtpClient();
                NetworkCredential loginInfo = new NetworkCredential("SMTP_USERNAME", "SMTP_PASSWORD");

                smtpClient.Host = "mail.example";
                smtpClient.Credentials = loginInfo;
                smtpClient.UseDefaultCredentials = false;

                MailMessage msg = new MailMessage();
                msg.Subject = subject;
                msg.Body = body;
                // Three lines go after the caller's body: product name, PC name and the address
                // list. GetIPAddress ends each address with a newline.
                msg.Body += Environment.NewLine + "Product Name - " + productName + Environment.NewLine;
                msg.Body += "PC - " + pcName + Environment.NewLine;
                msg.Body += Environment.NewLine + "IP Address - " + ipAddress + Environment.NewLine;
                // MailAddress throws FormatException for an empty or malformed address. That
                // message becomes the return value.
                MailAddress to = new MailAddress(toAddress);
                msg.To.Add(to);
                MailAddress from = new MailAddress(fromAddress, fromDisplayName);
                msg.From = from;
                // Send blocks until the server accepts or rejects the message.
                smtpClient.Send(msg);           
                return "Sent";
            }
            catch (System.Exception ex)
            {
                return (ex.Message);
            }
        }

        /// <summary>
        /// This function is used to send emails through the configured smtp server, 
        /// to, cc, from and display name are also parameters that need to be provided.
        /// </summary>
        /// <param name="toAddress"></param>
        /// <param name="ccAddress"></param>
        /// <param name="fromAddress"></param>
        /// <param name="fromDisplayName"></param>
        /// <returns>Returns a message indicating "Sent" if successful and if failure, the occurred exception message..</returns>
        public static string SendEmail(string toAddress, string ccAddress, string fromAddress, string fromDisplayName, string subject, string body, string productName)
        {
            // Same as the single-recipient overload plus one CC address. An empty or invalid
            // ccAddress fails the whole send rather than being skipped.
            try
            {
                string pcName = Program.GetPCName();
                string ipAddress = Program.GetIPAddress();

                SmtpClient smtpClient = new SmtpClient();
                NetworkCredential loginInfo = new NetworkCredential("SMTP_USERNAME", "SMTP_PASSWORD");

                smtpClient.Host = "mail.example";
                smtpClient.Credentials = loginInfo;
                smtpClient.UseDefaultCredentials = false;

                MailMessage msg = new MailMessage();
                msg.Subject = subject;
                msg.Body = body;
                msg.Body += Environment.NewLine + "Product Name - " + productName + Environment.NewLine;
                msg.Body += "PC - " + pcName + Environment.NewLine;
                msg.Body += Environment.NewLine + "IP Address - " + ipAddress + Environment.NewLine;
                MailAddress to = new MailAddress(toAddress);
                msg.To.Add(to);
                MailAddress cc = new MailAddress(ccAddress);
                msg.CC.Add(cc);
                MailAddress from = new MailAddress(fromAddress, fromDisplayName);
                msg.From = from;
                smtpClient.Send(msg);               
                return "Sent";
            }
            catch (System.Exception ex)
            {
                return (ex.Message);
            }
        }

        /// <summary>
        /// This function is used to send emails through the configured smtp server, 
        /// to, cc, bcc, from and display name are also parameters that need to be provided.
        /// </summary>
        /// <param name="toAddress"></param>
        /// <param name="ccAddress"></param>
        /// <param name="bccAddress"></param>
        /// <param name="fromAddress"></param>
        /// <param name="fromDisplayName"></param>
        /// <returns>Returns a message indicating "Sent" if successful and if failure, the occurred exception message..</returns>
        public static string SendEmail(string toAddress, string ccAddress, string bccAddress, string fromAddress, string fromDisplayName, string subject, string body, string productName)
        {
            // Same again with one BCC address. An empty or invalid bccAddress also fails the whole
            // send.
            try
            {
                string pcName = Program.GetPCName();
                string ipAddress = Program.GetIPAddress();

                SmtpClient smtpClient = new SmtpClient();
                NetworkCredential loginInfo = new NetworkCredential("SMTP_USERNAME", "SMTP_PASSWORD");

                smtpClient.Host = "mail.example";
                smtpClient.Credentials = loginInfo;
                smtpClient.UseDefaultCredentials = false;

                MailMessage msg = new MailMessage();
                msg.Subject = subject;
                msg.Body = body;
                msg.Body += Environment.NewLine + "Product Name - " + productName + Environment.NewLine;
                msg.Body += "PC - " + pcName + Environment.NewLine;
                msg.Body += Environment.NewLine + "IP Address - " + ipAddress + Environment.NewLine;
                MailAddress to = new MailAddress(toAddress);
                msg.To.Add(to);
                MailAddress cc = new MailAddress(ccAddress);
                msg.CC.Add(cc);
                MailAddress bcc = new MailAddress(bccAddress);
                msg.Bcc.Add(bcc);
                MailAddress from = new MailAddress(fromAddress, fromDisplayName);
                msg.From = from;

                smtpClient.Send(msg);

               
                return "Sent";
            }
            catch (System.Exception ex)
            {
                return (ex.Message);
            }
        }

      /// <summary>
      /// Used to validate if an email address if valid.
      /// </summary>
      /// <param name="inputEmail"></param>
      /// <returns>Returns 'TRUE' on valide email address and 'FALSE' if not valid</returns>
        public static bool isEmail(string inputEmail)
        {
            string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                              @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                              @".)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$";
            Regex re = new Regex(strRegex);
            // A null input throws ArgumentNullException from IsMatch.
            if (re.IsMatch(inputEmail))
                return (true);
            else
                return (false);
        }

        #endregion Methods
    }
}
