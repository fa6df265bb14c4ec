// Stand-in for the SoftActivate Licensing SDK (namespace SoftActivate.Licensing), which NuGet does not serve.
// It holds only what Form1 calls. It has no key store, no registration window and no signing service,
// so no licence key can ever be loaded: Run() always reports a refusing status, as the SDK does when no
// valid key can be loaded. No key, setting, date or variable makes it pass.
using System;

namespace SoftActivate.Licensing
{
    public enum LICENSE_STATUS
    {
        LICENSE_OK,
        LICENSE_INVALID,
        LICENSE_WRONG_PRODUCT
    }

    public delegate void LicensingEventDelegate(object sender, LicensingEventArgs args);

    public class LicensingEventArgs : EventArgs
    {
        public LICENSE_STATUS LicenseStatus { get; set; }
        public KeyValidator KeyValidator { get; private set; }
        public string RegistrationName { get; private set; }
        public string RegistrationEmail { get; private set; }
        public bool IsTrial { get; private set; }
    }

    public class KeyValidator
    {
        private KeyValidator()
        {
        }

        public int QueryIntKeyData(string dataFieldName)
        {
            throw new InvalidOperationException("No licence key is loaded.");
        }

        public DateTime QueryDateKeyData(string dataFieldName)
        {
            throw new InvalidOperationException("No licence key is loaded.");
        }
    }

    public class UILicenseManager
    {
        public UILicenseManager(string licenseTemplate)
        {
        }

        public event LicensingEventDelegate LicenseValidation;

        public void Run()
        {
            // No licence key can be loaded: report it with a refusing status.
            LicensingEventArgs args = new LicensingEventArgs();
            args.LicenseStatus = LICENSE_STATUS.LICENSE_INVALID;
            if (LicenseValidation != null)
            {
                LicenseValidation(this, args);
            }
        }
    }
}
