/*
 * Shows the orders of one lot in a grid, loaded from the barcode web service, and opens the items
 * of the order the user picks. Before showing the form, the caller sets cod_lote and info_lote and
 * can call PedidoPosicionado to choose an order to highlight. Each Activated event reloads the
 * table, rebuilds the grid style and reselects that order. Double-click or Enter asks the service
 * to change the order's status. Unless the reply counts as blocked, the order code, status text
 * and lot data go to frmItensPedido as a modal dialog, and then this form closes; Escape just
 * closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Web;

using CodeBar_wce.wscodebar;

namespace CodeBar_wce 
{
	public class frmPesqPedidos : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private DataGrid dtgPesqPedidos;
		private Panel pnlInfo;
		private Label lblLote;
		private DataGridTableStyle dataGridTableStyle1;
		private DataGridTextBoxColumn dataGridTextBoxColumn1;
		private DataGridTextBoxColumn dataGridTextBoxColumn2;
		private DataGridTextBoxColumn dataGridTextBoxColumn3;
		private DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Data.DataTable dtPedidos;

		/// <summary>
		/// Lot text for the bottom label and lot code used to fetch the orders; both are also
		/// handed on to the items form.
		/// </summary>
		public string info_lote;
		public int cod_lote;
		private DataGridEvenOddHandler_Ped handler;
		/// <summary>
		/// Order code to reselect on activation; zero turns reselection off.
		/// </summary>
		public int cod_ped_pos;
		public int m;

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.dtgPesqPedidos = new DataGridTerminal();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.pnlInfo = new System.Windows.Forms.Panel();
			this.lblLote = new System.Windows.Forms.Label();
			this.pnlInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// dtgPesqPedidos
			// 
			this.dtgPesqPedidos.BackgroundColor = Color.FromArgb(128,128,128);
			this.dtgPesqPedidos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtgPesqPedidos.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.dtgPesqPedidos.Location = new System.Drawing.Point(0, 0);
			this.dtgPesqPedidos.Name = "dtgPesqPedidos";
			this.dtgPesqPedidos.PreferredRowHeight = 50;
			this.dtgPesqPedidos.Size = new System.Drawing.Size(638, 455);
			this.dtgPesqPedidos.TabIndex = 0;
			this.dtgPesqPedidos.TableStyles.Add(this.dataGridTableStyle1);
			this.dtgPesqPedidos.DoubleClick += new System.EventHandler(this.dtgPesqPedidos_DoubleClick);
			this.dtgPesqPedidos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtgPesqPedidos_KeyDown);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
			this.dataGridTableStyle1.MappingName = "Pedidos";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Pedido";
			this.dataGridTextBoxColumn1.MappingName = "COD_PED";
			this.dataGridTextBoxColumn1.Width = 55;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Cliente";
			this.dataGridTextBoxColumn2.MappingName = "RAZAO_SOCIAL";
			this.dataGridTextBoxColumn2.Width = 120;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Q.It.";
			this.dataGridTextBoxColumn3.MappingName = "QTD_ITENS";
			this.dataGridTextBoxColumn3.Width = 30;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "Situação";
			this.dataGridTextBoxColumn4.MappingName = "DESCRICAO_STATUS_PED";
			this.dataGridTextBoxColumn4.Width = 80;
			// 
			// pnlInfo
			// 
			this.pnlInfo.Controls.Add(this.lblLote);
			this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlInfo.Location = new System.Drawing.Point(0, 425);
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.Size = new System.Drawing.Size(638, 30);
			// 
			// lblLote
			// 
			this.lblLote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblLote.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
			this.lblLote.Location = new System.Drawing.Point(0, 0);
			this.lblLote.Name = "lblLote";
			this.lblLote.Size = new System.Drawing.Size(638, 30);
			this.lblLote.Text = "Lote : 123456 - CAMPINAS E REGIÃO";
			this.lblLote.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// frmPesqPedidos
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.pnlInfo);
			this.Controls.Add(this.dtgPesqPedidos);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPesqPedidos";
			this.Text = "CodeBar : Pedidos do Lote";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closed += new System.EventHandler(this.frmPesqPedidos_Closed);
			this.Activated += new System.EventHandler(this.frmPesqPedidos_Activated);
			this.pnlInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public frmPesqPedidos()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void frmPesqPedidos_Closed(object sender, System.EventArgs e)
		{
		}

		private void dtgPesqPedidos_DoubleClick(object sender, System.EventArgs e)
		{
			// Sem pedido na linha atual, nada a abrir
			if (dtgPesqPedidos.CurrentRowIndex < 0 || dtgPesqPedidos.CurrentRowIndex >= dtPedidos.Rows.Count)
			{
				return;
			}

			WSCodeBar WS = new WSCodeBar();
			Config c = new Config();
			WS.Url = c.URLWebService;

			int idpedido;
			string sit_ped;

			idpedido = int.Parse(((System.Data.DataTable)dtgPesqPedidos.DataSource).Rows[dtgPesqPedidos.CurrentRowIndex]["COD_PED"].ToString());
			
			sit_ped = ((System.Data.DataTable)dtgPesqPedidos.DataSource).Rows[dtgPesqPedidos.CurrentRowIndex]["DESCRICAO_STATUS_PED"].ToString();

			// Changes the order's status before opening it; every argument except the order code
			// is passed as a fixed value.
			string ret = WS.SetStatusPedido("", "",1, idpedido, "B");
			
			// A reply starting with this eight-character prefix stops here with an alert; the
			// Length check keeps Substring from throwing on shorter replies.
			if (ret.Length >= 8 && ret.Substring(0,8) == "Método n")
			{
				frmAlertas f = new frmAlertas();
				f.SetMessage("Pedido de venda bloqueado(em separação ou finalizado).");
				f.ShowDialog();
				return;
			} 

			frmItensPedido frmItPed = new frmItensPedido();

			frmItPed.cod_ped = idpedido;
			frmItPed.sit_ped = sit_ped;
			frmItPed.info_lote = info_lote;
			frmItPed.cod_lote = cod_lote;
			frmItPed.ShowDialog();

			// Runs only after the items dialog returns, so the list is not shown again once an
			// order has been opened.
			this.Close();
		}

		/// <summary>
		/// Runs on every activation, so the grid is cleared, restyled and refilled each time.
		/// </summary>
		private void frmPesqPedidos_Activated(object sender, System.EventArgs e)
		{
			WSCodeBar WS = new WSCodeBar();
			string err="";

			dtgPesqPedidos.DataSource = null;

			ConfiguraLayoutGrid();
			
			Config c = new Config();
			WS.Url = c.URLWebService;

			dtPedidos = WS.GetPedidosPorLote("", "",1, cod_lote, out err).Tables[0];
			// The name must match the table style's MappingName "Pedidos", or the column styles
			// would not apply.
			dtPedidos.TableName = "Pedidos";
			dtgPesqPedidos.DataSource = dtPedidos;

			if (cod_ped_pos > 0)
			{
				System.Data.DataRow[] rows = dtPedidos.Select();

				int i = 0;

				foreach (System.Data.DataRow r in rows)
				{
					// Compares as strings: for cod_ped_pos 42, the first row whose COD_PED reads
					// "42" gives its position i as the grid row.
					if (r["COD_PED"].ToString() == cod_ped_pos.ToString()) 
					{ 
						dtgPesqPedidos.CurrentRowIndex = i;
						break;
					}
					i++;
				}
			}

			lblLote.Text = info_lote;
			dtgPesqPedidos.Focus();
		}

		/// <summary>
		/// Replaces the designer's table style with one built here for the same "Pedidos" table and
		/// attaches a new DataGridEvenOddHandler_Ped.
		/// </summary>
		private void ConfiguraLayoutGrid()
		{
			handler = new DataGridEvenOddHandler_Ped(dtgPesqPedidos);

			dtgPesqPedidos.TableStyles.Clear();

			dtgPesqPedidos.PreferredRowHeight = 50;
				
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			
			tableStyle.MappingName = "Pedidos";

			DataGridColumnStyle codigo = new DataGridTextBoxColumn();
			codigo.MappingName = "COD_PED";
			codigo.HeaderText = "Pedido";
			codigo.Width = 55;			
			tableStyle.GridColumnStyles.Add(codigo);

			DataGridColumnStyle cliente = new DataGridTextBoxColumn();
			cliente.MappingName = "RAZAO_SOCIAL";
			cliente.HeaderText = "Cliente";
			cliente.Width = 120;			
			tableStyle.GridColumnStyles.Add(cliente);

			DataGridColumnStyle qtd_itens = new DataGridTextBoxColumn();
			qtd_itens.MappingName = "QTD_ITENS";
			qtd_itens.HeaderText = "Q.It.";
			qtd_itens.Width = 60;
			tableStyle.GridColumnStyles.Add(qtd_itens);

			DataGridColumnStyle status_ped = new DataGridTextBoxColumn();
			status_ped.MappingName = "DESCRICAO_STATUS_PED";
			status_ped.HeaderText = "Situação";
			status_ped.Width = 80;
			tableStyle.GridColumnStyles.Add(status_ped);

			dtgPesqPedidos.TableStyles.Add(tableStyle);
		}

		private void dtgPesqPedidos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) 
			{
				this.Close();	
			}
			// Enter goes through the same path as double-click, status check included.
			if (e.KeyCode == Keys.Enter) 
			{
				dtgPesqPedidos_DoubleClick(sender, e);
				return;
			}
		}

		/// <summary>
		/// Saves the order for the next activation; any value of zero or less is saved as 0.
		/// </summary>
		public void PedidoPosicionado(int cod_ped)
		{
			if (cod_ped > 0)
			{
				cod_ped_pos = cod_ped;
			} 
			else 
			{
				cod_ped_pos = 0;
			}
		}
	}
}
