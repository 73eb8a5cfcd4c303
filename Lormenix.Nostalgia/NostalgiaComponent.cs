/*
 * Component base class whose constructor license-checks the concrete subclass, so every derived
 * component goes through the provider.
 */
using System.ComponentModel;

namespace Lormenix.Nostalgia
{
	[LicenseProvider(typeof(NostalgiaLP))]
	public class NostalgiaComponent : Component
	{
		public NostalgiaComponent()
		{
			LicenseManager.Validate(GetType());
		}
	}
}
