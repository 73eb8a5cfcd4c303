namespace Lormenix.FormDesigner
{
    using System.ComponentModel;

    /// <summary>
    /// License whose key is the constructor's string, stored and returned unchanged, null included.
    /// </summary>
    internal class TreasuryLicense : License
    {
        private string licenseStr;

        public TreasuryLicense(string license)
        {
            this.licenseStr = license;
        }

        public override string LicenseKey
        {
            get
            {
                return this.licenseStr;
            }
        }

        /// <summary>
        /// Nothing is held that needs releasing, so disposal does nothing.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
