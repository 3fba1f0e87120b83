// Stand-in for Microsoft Outlook (a host program that can't be had here), reached through
// Interaction.CreateObject("Outlook.Application"): only what clsEmail names. It holds the mail the code
// composes and, when the mail is displayed, writes it (to, subject, attachments, body) as a text file
// under the temp folder's Finanzas-Outlook.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public class Account
    {
        public string SmtpAddress { get; set; }
    }

    public class NameSpace
    {
        public List<Account> Accounts { get; } = new List<Account>();
    }

    public class Attachments : List<string>
    {
        public object Add(object source, object type, object position, object displayName) { base.Add((string)source); return source; }
    }

    public class Recipients : List<string>
    {
        public new object Add(string name) { base.Add(name); return name; }
        public bool ResolveAll() => Count > 0;
    }

    public interface _MailItem
    {
        Attachments Attachments { get; }
        Recipients Recipients { get; }
        string Subject { get; set; }
        string To { get; set; }
        string Body { get; set; }
        string HTMLBody { get; set; }
        void Display(object modal);
    }

    public class MailItem : _MailItem
    {
        public Attachments Attachments { get; } = new Attachments();
        public Recipients Recipients { get; } = new Recipients();
        public string Subject { get; set; }
        // As in Outlook, To lists the recipients, and setting it replaces them.
        public string To
        {
            get => string.Join("; ", Recipients);
            set { Recipients.Clear(); foreach (var nombre in (value ?? "").Split(';')) if (nombre.Trim() != "") Recipients.Add(nombre.Trim()); }
        }
        public string Body { get; set; }
        public string HTMLBody { get; set; }

        public void Display(object modal)
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "Finanzas-Outlook");
            Directory.CreateDirectory(carpeta);
            var texto = new StringBuilder();
            texto.AppendLine("To: " + To);
            texto.AppendLine("Subject: " + Subject);
            foreach (var adjunto in Attachments) texto.AppendLine("Attachment: " + adjunto);
            texto.AppendLine();
            texto.Append(string.IsNullOrEmpty(HTMLBody) ? Body : HTMLBody);
            File.WriteAllText(Path.Combine(carpeta, "Correo" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt"), texto.ToString(), Encoding.UTF8);
        }
    }

    [ProgId("Outlook.Application")]
    public class Application
    {
        public NameSpace Session { get; } = new NameSpace();
        public _MailItem CreateItem(OlItemType tipo) => new MailItem();
    }
}
