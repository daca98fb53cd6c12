/*
 * Keeps the form open until a user name that is not blank is entered, then stores that name,
 * trimmed, in a static field and closes with DialogResult.OK, which Program takes as the signal to
 * open the menu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CodeBar_wce
{
    /// <summary>
    /// Asks the user name, which every reading sends to the service. Enter or the button goes on
    /// to the menu.
    /// </summary>
    public class frmLogin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared static state: empty until a login succeeds, then holding the last trimmed name
        /// entered.
        /// </summary>
        public static string sUsuario = "";

        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.Button btnEntrar;

        private void InitializeComponent()
        {
            this.lblUsuario = new System.Windows.Forms.Label();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.btnEntrar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUsuario
            // 
            this.lblUsuario.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblUsuario.Location = new System.Drawing.Point(10, 20);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(200, 20);
            this.lblUsuario.Text = "Usuário :";
            // 
            // txtUsuario
            // 
            this.txtUsuario.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.txtUsuario.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.txtUsuario.Location = new System.Drawing.Point(10, 42);
            this.txtUsuario.MaxLength = 30;
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(220, 21);
            this.txtUsuario.TabIndex = 0;
            // 
            // btnEntrar
            // 
            this.btnEntrar.Location = new System.Drawing.Point(10, 75);
            this.btnEntrar.Name = "btnEntrar";
            this.btnEntrar.Size = new System.Drawing.Size(103, 33);
            this.btnEntrar.TabIndex = 1;
            this.btnEntrar.Text = "Entrar";
            this.btnEntrar.Click += new System.EventHandler(this.btnEntrar_Click);
            // 
            // frmLogin
            // 
            this.AcceptButton = this.btnEntrar;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.lblUsuario);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.btnEntrar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.Text = "CodeBar : Login";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        public frmLogin()
        {
            InitializeComponent();
        }

        private void btnEntrar_Click(object sender, EventArgs e)
        {
            // Trim makes a name of only spaces count as blank: the alert is shown, focus goes back
            // to the box and DialogResult stays unset, so the form remains open.
            if (txtUsuario.Text.Trim().Length == 0)
            {
                frmAlertas frmA = new frmAlertas();
                frmA.SetMessage("Informe o usuário !");
                frmA.ShowDialog();
                txtUsuario.Focus();
                return;
            }

            sUsuario = txtUsuario.Text.Trim();
            // Closes the login; Program goes on to the menu.
            this.DialogResult = DialogResult.OK;
        }
    }
}
