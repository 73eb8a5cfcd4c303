/*
 * Design-time editor for the About property: clicking its button opens the about box modally,
 * using the current property text as the version line, and then returns an empty string.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Lormenix.Nostalgia
{
	internal class AboutEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			AboutService.ShowAbout(value as string);
			return string.Empty;
		}
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
