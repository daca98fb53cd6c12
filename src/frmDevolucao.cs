/*
 * Shows a maximized, fixed-size menu of three stacked full-width buttons. Each button opens
 * frmDevItens modally with a one-letter argument, "S", "N" or "T". Pressing Escape closes this
 * menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Services;

namespace CodeBar_wce {
	/// <summary>
	/// Menu for item returns and item transformation.
	/// </summary>
	public class frmDevolucao : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlInfo;
		private System.Windows.Forms.Panel pnlDevReap;
		private System.Windows.Forms.Button btnDevReap;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlDevNaoReap;
		private System.Windows.Forms.Button btnDevNaoReap;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel pnlTransfItem;
		private System.Windows.Forms.Button btnTransfItem;

		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The panels are added bottom-up because Top docking puts the last-added control highest,
		/// so pnlInfo ends up at the top and pnlTransfItem at the bottom.
		/// </summary>
		private void InitializeComponent() {
			this.pnlInfo = new System.Windows.Forms.Panel();
			this.pnlDevReap = new System.Windows.Forms.Panel();
			this.btnDevReap = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pnlDevNaoReap = new System.Windows.Forms.Panel();
			this.btnDevNaoReap = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pnlTransfItem = new System.Windows.Forms.Panel();
			this.btnTransfItem = new System.Windows.Forms.Button();
			this.pnlDevReap.SuspendLayout();
			this.pnlDevNaoReap.SuspendLayout();
			this.pnlTransfItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlInfo
			// 
			this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlInfo.Location = new System.Drawing.Point(0, 0);
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.Size = new System.Drawing.Size(638, 18);
			// 
			// pnlDevReap
			// 
			this.pnlDevReap.Controls.Add(this.btnDevReap);
			this.pnlDevReap.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDevReap.Location = new System.Drawing.Point(0, 18);
			this.pnlDevReap.Name = "pnlDevReap";
			this.pnlDevReap.Size = new System.Drawing.Size(638, 60);
			// 
			// btnDevReap
			// 
			this.btnDevReap.BackColor = System.Drawing.Color.ForestGreen;
			this.btnDevReap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnDevReap.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnDevReap.Location = new System.Drawing.Point(0, 0);
			this.btnDevReap.Name = "btnDevReap";
			this.btnDevReap.Size = new System.Drawing.Size(638, 60);
			this.btnDevReap.TabIndex = 0;
			this.btnDevReap.Text = "... Devolução de Itens Reaproveitáveis ...";
			this.btnDevReap.Click += new System.EventHandler(this.btnDevReap_Click);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 78);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(638, 14);
			// 
			// pnlDevNaoReap
			// 
			this.pnlDevNaoReap.Controls.Add(this.btnDevNaoReap);
			this.pnlDevNaoReap.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDevNaoReap.Location = new System.Drawing.Point(0, 92);
			this.pnlDevNaoReap.Name = "pnlDevNaoReap";
			this.pnlDevNaoReap.Size = new System.Drawing.Size(638, 60);
			// 
			// btnDevNaoReap
			// 
			this.btnDevNaoReap.BackColor = System.Drawing.Color.Red;
			this.btnDevNaoReap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnDevNaoReap.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnDevNaoReap.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnDevNaoReap.Location = new System.Drawing.Point(0, 0);
			this.btnDevNaoReap.Name = "btnDevNaoReap";
			this.btnDevNaoReap.Size = new System.Drawing.Size(638, 60);
			this.btnDevNaoReap.TabIndex = 0;
			this.btnDevNaoReap.Text = "... Devolução de Itens NÃO Reaproveitáveis ...";
			this.btnDevNaoReap.Click += new System.EventHandler(this.btnDevNaoReap_Click);
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 152);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(638, 14);
			// 
			// pnlTransfItem
			// 
			this.pnlTransfItem.Controls.Add(this.btnTransfItem);
			this.pnlTransfItem.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTransfItem.Location = new System.Drawing.Point(0, 166);
			this.pnlTransfItem.Name = "pnlTransfItem";
			this.pnlTransfItem.Size = new System.Drawing.Size(638, 60);
			// 
			// btnTransfItem
			// 
			this.btnTransfItem.BackColor = System.Drawing.Color.Blue;
			this.btnTransfItem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnTransfItem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnTransfItem.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnTransfItem.Location = new System.Drawing.Point(0, 0);
			this.btnTransfItem.Name = "btnTransfItem";
			this.btnTransfItem.Size = new System.Drawing.Size(638, 60);
			this.btnTransfItem.TabIndex = 0;
			this.btnTransfItem.Text = "... Transformação de ITEM ...";
			this.btnTransfItem.Click += new System.EventHandler(this.btnTransfItem_Click);
			// 
			// frmDevolucao
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.pnlTransfItem);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pnlDevNaoReap);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlDevReap);
			this.Controls.Add(this.pnlInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDevolucao";
			this.Text = "CodeBar : Devolução/Transformação";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDevolucao_KeyDown);
			this.pnlDevReap.ResumeLayout(false);
			this.pnlDevNaoReap.ResumeLayout(false);
			this.pnlTransfItem.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public frmDevolucao() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		//methods
		private void btnDevReap_Click(object sender, System.EventArgs e) {
			// "S" is passed for the reusable-returns button, and ShowDialog blocks until that form
			// closes.
			frmDevItens frmDevItens_inst = new frmDevItens("S");
			frmDevItens_inst.ShowDialog();
		}

		private void btnDevNaoReap_Click(object sender, System.EventArgs e) {
			frmDevItens frmDevItens_inst = new frmDevItens("N");
			frmDevItens_inst.ShowDialog();
		}

		/// <summary>
		/// Because KeyPreview is set, this handler sees Escape even while a button has focus.
		/// </summary>
		private void frmDevolucao_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == System.Windows.Forms.Keys.Escape) {
				// Fecha a janela
				this.Close();
			}
		}

		private void btnTransfItem_Click(object sender, System.EventArgs e)
		{
			// "T" is passed for the transformation button.
			frmDevItens frmDevItens_inst = new frmDevItens("T");
			frmDevItens_inst.ShowDialog();
		}
	}
}
