/*
 * Wraps a single Outlook mail item obtained through late-bound COM calls during construction.
 * Callers fill it with SetupEmail, SentTo and AddAttachement; Send then opens it in an Outlook
 * window for the user rather than transmitting it. HasError, set when recipients fail to resolve
 * or setup throws, makes Send do nothing, and HasErrrors exposes that flag. The static helpers
 * look up Outlook accounts by SMTP address, and Dispose releases both COM objects.
 */
using Microsoft.Office.Interop.Outlook;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Finanzas {
    public class clsEmail : IDisposable {
        #region Fields

        /// <summary>
        /// Holds the last recipient list that resolved in SentTo.
        /// </summary>
        private string _e;
        private _MailItem _item;
        private readonly object _oApp;
        /// <summary>
        /// Records a failed CreateItem; Send and HasErrrors look at HasError, not at this flag.
        /// </summary>
        private bool _Error;
        private bool _HasError;
        private string _FontFamily;
        private int _FontSize;
        private bool __ShowNotification;

        #endregion Fields
        #region Properties

        private bool Error { get => _Error; set => _Error = value; }
        private bool HasError { get => _HasError; set => _HasError = value; }
        public string FontFamily { get => _FontFamily; set => _FontFamily = value; }
        public int FontSize { get => _FontSize; set => _FontSize = value; }
        private bool _ShowNotification { get => __ShowNotification; set => __ShowNotification = value; }

        #endregion Properties

        #region Methods

        public clsEmail() {
            // Starts Outlook or attaches to it through its ProgID (Mono aborts on the class-id path); the
            // call throws if Outlook is not installed.
            _oApp = (Microsoft.Office.Interop.Outlook.Application)Interaction.CreateObject("Outlook.Application");
            Error = false;
            HasError = false;
            FontFamily = "Tahoma";
            FontSize = 12;
            _ShowNotification = true;
            try {
                // If CreateItem throws a COMException, _item stays null and only Error records the
                // failure.
                _item = (_MailItem)NewLateBinding.LateGet(_oApp, null, "CreateItem", new object[] {
                OlItemType.olMailItem}, null, null, null);
            }
            catch (COMException ex) {
                ProjectData.SetProjectError(ex);
                COMException ex1 = ex;
                Console.WriteLine("There was a problem with outlook on this machine.");
                Error = true;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// The three Missing values leave the optional type, position and display-name arguments of
        /// Attachments.Add at their defaults.
        /// </summary>
        public void AddAttachement(string path) {
            _item.Attachments.Add(path, RuntimeHelpers.GetObjectValue(Missing.Value), RuntimeHelpers.GetObjectValue(Missing.Value), RuntimeHelpers.GetObjectValue(Missing.Value));
        }

        public static Account GetAccountForEmailAddress(Microsoft.Office.Interop.Outlook.Application application, string address) {
            foreach (Account account in application.Session.Accounts) {
                if (Operators.CompareString(account.SmtpAddress, address.ToString(), false) == 0) {
                    return account;
                }
            }
            string message = string.Format("Correo: {0} no esta configurado!", address.ToString()) + Environment.NewLine + Environment.NewLine + "Solo puede usar las siguientes cuentas:" + Environment.NewLine + string.Join(Environment.NewLine, GetAllEmailAccounts(application).ToArray()) + Environment.NewLine + "exist on this computer.";
            throw new System.Exception(message.ToString());
        }

        /// <summary>
        /// Returns null instead of throwing when the account collection can't be read, after
        /// printing the error to the console.
        /// </summary>
        public static ArrayList GetAllEmailAccounts(Microsoft.Office.Interop.Outlook.Application application) {
            ArrayList arrayList;
            try {
                ArrayList arrayList2 = new ArrayList();
                foreach (Account account in application.Session.Accounts)
                    arrayList2.Add(account.SmtpAddress.ToString());
                arrayList = arrayList2;
            }
            catch (System.Exception ex) {
                ProjectData.SetProjectError(ex);
                System.Exception ex1 = ex;
                Console.WriteLine(ex1.Message);
                arrayList = null;
                ProjectData.ClearProjectError();
            }
            return arrayList;
        }

        /// <summary>
        /// Calls Display, not the item's Send, so the mail opens for the user; nothing is shown
        /// once HasError is set. Exceptions from Display are handed to MyError.
        /// </summary>
        public void Send() {
            try {
                if (!HasError) {
                    _item.Display(RuntimeHelpers.GetObjectValue(Missing.Value));
                }
            }
            catch (System.Exception ex) {
                ProjectData.SetProjectError(ex);
                System.Exception ex1 = ex;
                MyError(ex1);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Each ';'-separated part is added untrimmed as a recipient. If ResolveAll fails for any
        /// of them, HasError is set, which also blocks Send, and an exception carrying the full
        /// list is thrown.
        /// </summary>
        public void SentTo(string emailAddress) {
            string[] strArrays = emailAddress.Split(';');
            for (int i = 0; i < strArrays.Length; i = checked(i + 1)) {
                string str = strArrays[i];
                _item.Recipients.Add(str);
            }
            if (!_item.Recipients.ResolveAll()) {
                HasError = true;
                throw new System.Exception("Could send email to the following addresses: " + Environment.NewLine + emailAddress.ToString());
            }
            _e = emailAddress;
        }

        /// <summary>
        /// The sendUsing argument is assigned to the To line. Body is written before HTMLBody, so
        /// the HTML text is the last one set. Any failure shows a message box, sets HasError and
        /// returns false.
        /// </summary>
        public bool SetupEmail(string subject, string htmlBody, string sendUsing) {
            bool result;
            try {
                _item.Subject = subject.ToString();
                _item.To = sendUsing.ToString();
                _item.Body = htmlBody;
                _item.HTMLBody = htmlBody;
                result = true;
            }
            catch (System.Exception ex) {
                ProjectData.SetProjectError(ex);
                System.Exception ex1 = ex;
                HasError = true;
                Interaction.MsgBox(ex1.Message, MsgBoxStyle.OkOnly, null);
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        public void MyError(System.Exception ex) {
        }

        #endregion Methods
        #region Members

        public bool HasErrrors {
            get {
                return HasError;
            }
        }

        public bool ShowNotification {
            get {
                return _ShowNotification;
            }
            set {
                _ShowNotification = value;
            }
        }

        #endregion Members

        #region " IDisposable Support "

        // To detect redundant calls

        private bool _disposedValue = false;

        /// <summary>
        /// Releases the application and mail-item COM references only when called with disposing
        /// true; the flag is set in either case, so a repeat call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!_disposedValue) {
                if (disposing) {
                    if (_oApp != null)
                        Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(_oApp));
                    if (_item != null)
                        Marshal.ReleaseComObject(_item);
                }
            }
            _disposedValue = true;
        }

        public void Dispose() {
            Dispose(true);
        }

        #endregion " IDisposable Support "
    }
}
