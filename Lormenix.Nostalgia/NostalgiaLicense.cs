/*
 * Minimal license object that only carries the key string it was built with; disposing it releases
 * nothing.
 */
using System.ComponentModel;

namespace Lormenix.Nostalgia
{
	internal class NostalgiaLicense : License
	{
		private string licenseStr;
		public NostalgiaLicense(string license)
		{
			licenseStr = license;
		}

		public override string LicenseKey {
			get { return licenseStr; }
		}
		public override void Dispose() { }
	}
}
