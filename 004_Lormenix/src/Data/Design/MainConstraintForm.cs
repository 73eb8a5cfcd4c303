using System.Windows.Forms;

namespace Lormenix.Data.Design
{
}
