/*
 * License provider used by both base classes. It shows a trial notice once per provider instance,
 * opens the product site if the user answers Yes, and always returns a license.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace Lormenix.Nostalgia
{
	internal class NostalgiaLP : LicenseProvider
	{
		bool Shown = false;
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (!Shown) {
				// The flag is set before the message box, so this instance never shows the notice
				// again.
				Shown = true;
				string url = "http://www.lormenix.example/dotnet/nostalgia/";
				if (MessageBox.Show("You are using trial version of Lormenix Nostalgia." + Environment.NewLine + "To get registered version please visit" + Environment.NewLine + url + Environment.NewLine + "Visit now?", "Lormenix Nostalgia", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
					Process.Start(url);
			}
			// A license is returned whatever the user answers, so validation never fails here.
			return new NostalgiaLicense("granted");
		}
	}
}
