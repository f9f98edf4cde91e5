namespace UniversalInstaller.com.garnevo.universal
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    [GeneratedCode("System.Web.Services", "2.0.50727.4927")]
    [WebServiceBinding(Name="LoggingSoap", Namespace="http://universal.garnevo.com/"), DebuggerStepThrough, DesignerCategory("code")]
    public class Logging : SoapHttpClientProtocol
    {
        private System.Threading.SendOrPostCallback LogOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;

        public Logging()
        {
            this.Url = UniversalInstaller.Properties.Settings.Default.UniversalInstaller_com_garnevo_universal_Logging;
            if (this.IsLocalFileSystemWebService(this.Url))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                if ((this.IsLocalFileSystemWebService(base.Url) && !this.useDefaultCredentialsSetExplicitly) && !this.IsLocalFileSystemWebService(value))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials
        {
            get
            {
                return base.UseDefaultCredentials;
            }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event LogCompletedEventHandler LogCompleted;

        [SoapDocumentMethod("http://universal.garnevo.com/Log", RequestNamespace="http://universal.garnevo.com/", ResponseNamespace="http://universal.garnevo.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Log(string xml)
        {
            base.Invoke("Log", new object[] { xml });
        }

        public void LogAsync(string xml)
        {
            this.LogAsync(xml, null);
        }

        public void LogAsync(string xml, object userState)
        {
            if (this.LogOperationCompleted == null)
            {
                this.LogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogOperationCompleted);
            }
            base.InvokeAsync("Log", new object[] { xml }, this.LogOperationCompleted, userState);
        }

        private void OnLogOperationCompleted(object arg)
        {
            if (this.LogCompleted != null)
            {
                InvokeCompletedEventArgs e = (InvokeCompletedEventArgs) arg;
                this.LogCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url)
        {
            if ((url == null) || (url == string.Empty))
            {
                return false;
            }
            Uri uri = new Uri(url);
            if ((uri.Port >= 0x400) && (string.Compare(uri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0))
            {
                return true;
            }
            return false;
        }
    }
}
