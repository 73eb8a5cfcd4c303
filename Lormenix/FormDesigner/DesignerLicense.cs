/*
 * Wraps a given string as a component-model license, returning it unchanged as the license key.
 */
using System.Resources;

namespace Lormenix.FormDesigner
{
	class DesignerLicense : System.ComponentModel.License
    {
        private string licenseStr;
        public DesignerLicense(string license)
        {
            licenseStr = license;
        }

        public override string LicenseKey
        {
            get { return licenseStr; }
        }

        /// <summary>
        /// Only a string is held, so there is nothing to release.
        /// </summary>
        public override void Dispose()
        {

        }
    }
}
