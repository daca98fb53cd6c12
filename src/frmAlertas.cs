/*
 * A maximized red dialog whose OK button is both AcceptButton and CancelButton, so the Enter key
 * and the Escape key each close it with DialogResult.OK; the text has to be set before ShowDialog,
 * or the label shows empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CodeBar_wce
{
    /// <summary>
    /// Visual alert of the reading screens: SetMessage then ShowDialog. Enter or Escape closes it.
    /// </summary>
    public class frmAlertas : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblMensagem;
        private System.Windows.Forms.Button btnOk;

        private void InitializeComponent()
        {
            this.lblMensagem = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMensagem
            // 
            this.lblMensagem.BackColor = System.Drawing.Color.Red;
            this.lblMensagem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMensagem.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.lblMensagem.ForeColor = System.Drawing.Color.White;
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(638, 40);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            // 
            // frmAlertas
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.lblMensagem);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlertas";
            this.Text = "CodeBar : Alerta";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        public frmAlertas()
        {
            InitializeComponent();
        }

        public void SetMessage(string mensagem)
        {
            lblMensagem.Text = mensagem;
        }
    }
}
