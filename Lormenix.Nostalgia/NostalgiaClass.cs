/*
 * Base class whose constructor runs a license check against the concrete derived type.
 */
using System.ComponentModel;

namespace Lormenix.Nostalgia
{
	[LicenseProvider(typeof(NostalgiaLP))]
	public class NostalgiaClass
	{
		public NostalgiaClass()
		{
			LicenseManager.Validate(GetType());
		}
	}
}
