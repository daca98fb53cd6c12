using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CodeBar_wce
{
    /// <summary>
    /// The application standard of alternating: the odd rows of the grid get a colour of their
    /// own, in its default style and in every table style added to it afterwards.
    /// </summary>
    public class DataGridEvenOddHandler
    {
        public DataGridEvenOddHandler(DataGrid grid) : this(grid, Color.Honeydew)
        {
        }

        /// <summary>
        /// The screens build a handler on every reload: the grid keeps one subscription.
        /// </summary>
        protected DataGridEvenOddHandler(DataGrid grid, Color cor)
        {
            grid.AlternatingBackColor = cor;
            grid.TableStyles.CollectionChanged -= new CollectionChangeEventHandler(TableStyles_CollectionChanged);
            grid.TableStyles.CollectionChanged += new CollectionChangeEventHandler(TableStyles_CollectionChanged);
        }

        private static void TableStyles_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            DataGridTableStyle style = e.Element as DataGridTableStyle;
            if (e.Action == CollectionChangeAction.Add && style != null && style.DataGrid != null)
            {
                style.AlternatingBackColor = style.DataGrid.AlternatingBackColor;
            }
        }
    }

    /// <summary>
    /// The same standard for the lot and order lists.
    /// </summary>
    public class DataGridEvenOddHandler_Ped : DataGridEvenOddHandler
    {
        public DataGridEvenOddHandler_Ped(DataGrid grid) : base(grid, Color.LightYellow)
        {
        }
    }
}
