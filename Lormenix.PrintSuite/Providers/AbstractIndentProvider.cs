using System.ComponentModel;
using System.Drawing;

namespace Lormenix.PrintSuite.Providers
{
    /// <summary>
    /// Base of the page providers that indent the page content by a size in a unit.
    /// </summary>
    public abstract class AbstractIndentProvider : PrintProvider
    {
        private float size;
        [Category("Print Suite")]
        [DefaultValue(0f)]
        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        private GraphicsUnit unit = GraphicsUnit.Millimeter;
        [Category("Print Suite")]
        [DefaultValue(GraphicsUnit.Millimeter)]
        public GraphicsUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// The indent in print document units (hundredths of an inch).
        /// </summary>
        public int GetSize(PrintContentEventArgs args)
        {
            return Service.ConvertSize(args, Size, Unit);
        }

        public abstract bool GetBeginFromNewPage();
    }
}
