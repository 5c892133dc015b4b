// Stand-in for the host's property grid library.
using System.Runtime.InteropServices;

namespace torneTec.Visualization.PropertyGrid
{
    /// <summary>
    /// The host's property grid, looked up by its GUID.
    /// </summary>
    [Guid("3E76AA0E-BD73-4CCE-9CB4-FDEF8AEFAE45")]
    public interface IXGrid
    {
    }

    /// <summary>
    /// The host's property grid: a WinForms PropertyGrid.
    /// </summary>
    public class XGrid : System.Windows.Forms.PropertyGrid, IXGrid
    {
    }
}
