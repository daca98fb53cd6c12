/*
 * Three large coloured buttons each open their screen as a modal dialog, so the menu waits until
 * that screen is closed. KeyPreview lets the form see the Escape key before the focused button
 * does, and closing the menu ends the Application.Run started in Program.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CodeBar_wce {
	/// <summary>
	/// Main menu, opened after the login: check of the open lots, returns/transformation and
	/// inventory.
	/// </summary>
	public class frmMenu : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel pnlInfo;
		private System.Windows.Forms.Panel pnlConferencia;
		private System.Windows.Forms.Button btnConferencia;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlDevolucao;
		private System.Windows.Forms.Button btnDevolucao;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel pnlInventario;
		private System.Windows.Forms.Button btnInventario;

		/// <summary>
		/// As in frmDevolucao, docked-Top controls stack in reverse of the order they are added.
		/// </summary>
		private void InitializeComponent() {
			this.pnlInfo = new System.Windows.Forms.Panel();
			this.pnlConferencia = new System.Windows.Forms.Panel();
			this.btnConferencia = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pnlDevolucao = new System.Windows.Forms.Panel();
			this.btnDevolucao = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pnlInventario = new System.Windows.Forms.Panel();
			this.btnInventario = new System.Windows.Forms.Button();
			this.pnlConferencia.SuspendLayout();
			this.pnlDevolucao.SuspendLayout();
			this.pnlInventario.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlInfo
			// 
			this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.Size = new System.Drawing.Size(638, 18);
			// 
			// pnlConferencia
			// 
			this.pnlConferencia.Controls.Add(this.btnConferencia);
			this.pnlConferencia.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlConferencia.Name = "pnlConferencia";
			this.pnlConferencia.Size = new System.Drawing.Size(638, 60);
			this.pnlConferencia.TabIndex = 0;
			// 
			// btnConferencia
			// 
			this.btnConferencia.BackColor = System.Drawing.Color.ForestGreen;
			this.btnConferencia.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnConferencia.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnConferencia.Name = "btnConferencia";
			this.btnConferencia.TabIndex = 0;
			this.btnConferencia.Text = "... Conferência ...";
			this.btnConferencia.Click += new System.EventHandler(this.btnConferencia_Click);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(638, 14);
			// 
			// pnlDevolucao
			// 
			this.pnlDevolucao.Controls.Add(this.btnDevolucao);
			this.pnlDevolucao.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDevolucao.Name = "pnlDevolucao";
			this.pnlDevolucao.Size = new System.Drawing.Size(638, 60);
			this.pnlDevolucao.TabIndex = 1;
			// 
			// btnDevolucao
			// 
			this.btnDevolucao.BackColor = System.Drawing.Color.Red;
			this.btnDevolucao.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnDevolucao.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnDevolucao.Name = "btnDevolucao";
			this.btnDevolucao.TabIndex = 1;
			this.btnDevolucao.Text = "... Devolução/Transformação ...";
			this.btnDevolucao.Click += new System.EventHandler(this.btnDevolucao_Click);
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(638, 14);
			// 
			// pnlInventario
			// 
			this.pnlInventario.Controls.Add(this.btnInventario);
			this.pnlInventario.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlInventario.Name = "pnlInventario";
			this.pnlInventario.Size = new System.Drawing.Size(638, 60);
			this.pnlInventario.TabIndex = 2;
			// 
			// btnInventario
			// 
			this.btnInventario.BackColor = System.Drawing.Color.Blue;
			this.btnInventario.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnInventario.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnInventario.Name = "btnInventario";
			this.btnInventario.TabIndex = 2;
			this.btnInventario.Text = "... Inventário ...";
			this.btnInventario.Click += new System.EventHandler(this.btnInventario_Click);
			// 
			// frmMenu
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.pnlInventario);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pnlDevolucao);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlConferencia);
			this.Controls.Add(this.pnlInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMenu";
			this.Text = "CodeBar : Menu";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMenu_KeyDown);
			this.pnlConferencia.ResumeLayout(false);
			this.pnlDevolucao.ResumeLayout(false);
			this.pnlInventario.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public frmMenu() {
			InitializeComponent();
		}

		private void btnConferencia_Click(object sender, System.EventArgs e) {
			// TIPOEXIBICAOCONFERENCIA chooses the check: 0 by order, 1 by lot.
			Config cfg = new Config();
			frmPesqLotes frmPesqLotes_inst = new frmPesqLotes();
			// A new Config is built on every click. int.Parse throws here if the configured value
			// is not a whole number, so a blank or textual setting stops the check from opening.
			frmPesqLotes_inst.TipoConf = int.Parse(cfg.TipoExibicaoConferencia);
			frmPesqLotes_inst.ShowDialog();
		}

		private void btnDevolucao_Click(object sender, System.EventArgs e) {
			frmDevolucao frmDevolucao_inst = new frmDevolucao();
			frmDevolucao_inst.ShowDialog();
		}

		private void btnInventario_Click(object sender, System.EventArgs e) {
			frmInventario frmInventario_inst = new frmInventario();
			frmInventario_inst.ShowDialog();
		}

		/// <summary>
		/// Only Escape is handled here; every other key goes on to the focused button as usual.
		/// </summary>
		private void frmMenu_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == System.Windows.Forms.Keys.Escape) {
				// Fecha a janela
				this.Close();
			}
		}
	}
}
