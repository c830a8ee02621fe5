/*
 * Emails the image file named by PrinterManager.EmailImage to one typed address and reports the
 * outcome through BarcodeManager.Title and the keyboard popup timer. Send checks the address and
 * then sets either a success message or one of three error messages. SendToMail builds and sends
 * the SMTP message, and it turns any failure into a logged false.
 */
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models;
using Sunshine_v5.Statics;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using System.Windows;

namespace Sunshine_v5.Services
{
    public static class MailServices
    {
        public static void Send(string email)
        {
            // A null or empty address returns without changing the title or the timer.
            if (string.IsNullOrEmpty(email)) return;

            try
            {
                // MailAddress rejects a malformed address with FormatException, which is caught
                // below as MailError2 before any connection is made.
                var MailAddress = new MailAddress(email);
                var SendTo = new List<string>();
                var Attachments = new List<string>();

                SendTo.Add(MailAddress.ToString());
                // Whatever path BiometricPreparePopup left here is attached, and a bad path fails
                // inside SendToMail, so the user sees MailError1.
                Attachments.Add(PrinterManager.Instance.EmailImage);

                var result = SendToMail(SendTo, Attachments, "Order From Velvalin", "Sent from Velvalin, image(s) on attachment.", false);
                // SendToMail has already logged the reason, so this branch only sets the message
                // and a keyboard timer value of 15.
                if (!result)
                {
                    BarcodeManager.Instance.Title = LanguageManager.Instance.SelectedLanguage.Context.MailError1;
                    PopupManager.Instance.KeyboardTimerValue = 15;
                    return;
                }

                // The mail option is hidden only after a successful send, and success sets the
                // timer to 3 where every error path sets 15.
                PrinterManager.Instance.MailVisibility = Visibility.Hidden;

                BarcodeManager.Instance.Title = LanguageManager.Instance.SelectedLanguage.Context.AlphaSendInfo;
                PopupManager.Instance.KeyboardTimerValue = 3;
            }
            catch (ArgumentException)
            {
                BarcodeManager.Instance.Title = LanguageManager.Instance.SelectedLanguage.Context.MailError2;
                PopupManager.Instance.KeyboardTimerValue = 15;
            }
            catch (FormatException)
            {
                BarcodeManager.Instance.Title = LanguageManager.Instance.SelectedLanguage.Context.MailError2;
                PopupManager.Instance.KeyboardTimerValue = 15;
            }
            catch (Exception Ex)
            {
                // Any other exception is the only case in Send that is also logged here.
                BarcodeManager.Instance.Title = LanguageManager.Instance.SelectedLanguage.Context.MailError3;
                PopupManager.Instance.KeyboardTimerValue = 15;

                LogHelper.Instance.Add(new LogModel()
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = Ex.Message
                });
            }
        }

        private static bool SendToMail(List<string> SendTo, List<string> Attachments, string sTitle, string sContent, bool isBodyHTML)
        {
            try
            {
                using (SmtpClient client = new SmtpClient())
                using (MailMessage mailMessage = new MailMessage())
                {
                    // Port 587 with EnableSsl makes SmtpClient open a plain connection and upgrade
                    // it with STARTTLS.
                    client.Port = 587;
                    client.Host = "mail.photokiosk.example";
                    client.EnableSsl = true;
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    client.UseDefaultCredentials = false;
                    // The account is read from the SmtpUser and SmtpPassword settings of Sunshine-v5.exe.config.
                    client.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["SmtpUser"], ConfigurationManager.AppSettings["SmtpPassword"]);

                    mailMessage.From = new MailAddress("kiosk@photokiosk.example");
                    foreach (string s in SendTo) mailMessage.To.Add(s);
                    // Each attachment is a file path that Attachment opens, so a missing or empty
                    // path throws here and SendToMail returns false.
                    foreach (string s in Attachments) mailMessage.Attachments.Add(new Attachment(s));

                    mailMessage.Subject = sTitle;
                    mailMessage.IsBodyHtml = isBodyHTML;
                    mailMessage.Body = sContent;

                    // Send returns once the server has taken the mail and throws when it refuses it,
                    // so true means sent; the attachment's file is released when this block ends.
                    client.Send(mailMessage);
                }

                return true;
            }
            catch (Exception Ex)
            {
                LogHelper.Instance.Add(new LogModel()
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = Ex.Message
                });

                return false;
            }
        }
    }
}
