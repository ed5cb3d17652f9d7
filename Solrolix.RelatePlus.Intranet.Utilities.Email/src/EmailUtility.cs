/*
 * Builds and sends HTML notification emails whose bodies are downloaded over HTTP from rendered
 * template pages. GetSubscriptionEmailTemplate uses the configured subscription template page's
 * name as the subject, adds the story to that page's URL and fetches the page as the body through
 * GetEmailTemplateContentHtml. SendEmail then mails that subject and body to every recipient in a
 * single message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common.Security;
using System.Net.Mail;
using EPiServer;
using EPiServer.Core;
using EPiServer.Community.NewsFeed;
using System.Net;
using System.IO;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;

namespace Solrolix.RelatePlus.Intranet.Utilities.Email
{
    public static class EmailUtility
    {
        public static void SendEmail(IEnumerable<IUser> recipients, EmailTemplate mailTemplate)
        {
            string subject = mailTemplate.Subject;        
            string body = mailTemplate.Body;

            var mailMessage = new MailMessage();
            // All addresses share one To header joined by commas, so each recipient sees the
            // others; an empty recipient list gives an empty string, which To.Add rejects.
            mailMessage.To.Add(string.Join(",", recipients.Select(user => user.EMail)));
            mailMessage.Subject = subject;
            mailMessage.SubjectEncoding = System.Text.Encoding.UTF8;
            mailMessage.Body = body;
            mailMessage.BodyEncoding = System.Text.Encoding.UTF8;            
            mailMessage.IsBodyHtml = true;            

            var client = new SmtpClient();
            // Mono's SmtpClient does not take the delivery method from the configuration, so it is
            // copied over (the site delivers to a pickup folder).
            var smtp = (System.Net.Configuration.SmtpSection)System.Configuration.ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            client.DeliveryMethod = smtp.DeliveryMethod;
            client.PickupDirectoryLocation = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation;
            // Both objects are disposed after sending, even when Send throws.
            using (mailMessage)
            using (client)
            {
                client.Send(mailMessage);
            }
        }

        public static EmailTemplate GetSubscriptionEmailTemplate(NewsFeedStory story)
        {
            var subject = DataFactory.Instance.GetPage(Settings.SubscriptionUpdateEmailTemplate).PageName;
            var url = Settings.SubscriptionUpdateEmailTemplate.GetUrl(false, false);
            // The story is added to the template URL so the fetched page renders that story.
            url = new SelectedEntitiesHelper().AddEntityToUrl(story, url);
            // Subscription mails do no placeholder replacement.
            string body = EmailUtility.GetEmailTemplateContentHtml(url, null);
            
            return new EmailTemplate {Subject = subject, Body = body};
        }

        /// <summary>
        /// Extract Email Template content
        /// </summary>
        /// <param name="url">url to get content from</param>
        /// <param name="dynamicValues">dictionary of dynamic values to replace in format key:value</param>
        /// <returns></returns>
        public static string GetEmailTemplateContentHtml(string url, IDictionary<string, string> dynamicValues = null)
        {
            // WebRequest needs an absolute URI, so relative page URLs are resolved against the
            // site settings first.
            url = UriSupport.AbsoluteUrlBySettings(url);
            var request = (HttpWebRequest)WebRequest.Create(url);
            // The timeout is in milliseconds.
            request.Timeout = 10000; //set the timeout to 10 seconds
            // The template page requires sign-in, so the fetch carries the signed-in visitor's forms
            // cookie (without it the body would be the login page).
            var cookie = System.Web.HttpContext.Current == null ? null : System.Web.HttpContext.Current.Request.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName];
            // Only this single name=value pair is forwarded; no other visitor cookies go with the
            // request.
            if (cookie != null) request.Headers.Add(HttpRequestHeader.Cookie, cookie.Name + "=" + cookie.Value);
            // A 4xx or 5xx status throws WebException, so an error page never becomes a mail body.
            var response = (HttpWebResponse)request.GetResponse();
            // The body is decoded as UTF-8 whatever charset the response declares.
            var streamReader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8);
            string body;
            try
            {
                body = streamReader.ReadToEnd();
            }
            finally
            {
                // Closing in finally releases the connection even if reading fails.
                response.Close();
                streamReader.Close();
            }

            if (dynamicValues != null)
            {
                foreach (var val in dynamicValues)
                {
                    // Plain case-sensitive text replacement in dictionary order; {"[Name]":"Ann"}
                    // turns "Hi [Name]" into "Hi Ann", and a later key can match text an earlier
                    // value inserted.
                    body = body.Replace(val.Key, val.Value);
                }
            }

            return body;
        }

        public static ISettings Settings
        {
            // The provider is queried on every access; nothing is cached here.
            get { return SettingsProviderFactory.GetSettingsProvider().GetSettings(false); }
        }
    }

    public class EmailTemplate
    {
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
