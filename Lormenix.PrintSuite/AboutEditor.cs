/*
 * Property editor that opens the About dialog modally, showing the property's string as version
 * text.
 */
using System;
using System.Drawing.Design;

namespace Lormenix.PrintSuite
{
    /// <summary>
    /// About property editor
    /// </summary>
    public class AboutEditor : UITypeEditor
    {
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Service.ShowAbout(value as string);
            // Always returns an empty string, whatever happened in the dialog.
            return string.Empty;
        }
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
    }
}
