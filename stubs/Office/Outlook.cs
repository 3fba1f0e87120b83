// Stand-in for Microsoft Outlook's interop types (Outlook can't be had here): only what
// clsEmail names, so that it compiles; the program never calls clsEmail.
using System.Collections.Generic;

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
        public string To { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public void Display(object modal) { }
    }

    public class Application
    {
        public NameSpace Session { get; } = new NameSpace();
        public _MailItem CreateItem(OlItemType tipo) => new MailItem();
    }
}
