using System;
using System.Windows.Forms;

namespace CodeBar_wce
{
    /// <summary>
    /// The DataGrid as the screens expect it from the terminal, where a grid has no cell editing:
    /// Enter and Escape reach its KeyDown and a double click on a row reaches its DoubleClick.
    /// On the desktop the grid keeps Enter and Escape for itself and puts an edit box on the
    /// clicked cell, which takes the second click; this grid hands both back.
    /// </summary>
    public class DataGridTerminal : DataGrid
    {
        private int ultimoClique;

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter || keyData == Keys.Escape)
            {
                OnKeyDown(new KeyEventArgs(keyData));
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            ultimoClique = Environment.TickCount;
            base.OnMouseDown(e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.MouseDown += new MouseEventHandler(CaixaEdicao_MouseDown);
        }

        private void CaixaEdicao_MouseDown(object sender, MouseEventArgs e)
        {
            if (Environment.TickCount - ultimoClique <= SystemInformation.DoubleClickTime)
            {
                ultimoClique = 0;
                OnDoubleClick(EventArgs.Empty);
                return;
            }
            ultimoClique = Environment.TickCount;
        }
    }
}
