/*
 * Lists the open lots from the CodeBar web service and opens the chosen one for checking. Each
 * time the form is activated, including when a dialog it opened closes, frmPesqLotes_Activated
 * rebuilds the grid style and reloads the lots into dtLotes. Double-click or Enter on a row opens
 * frmPesqPedidos or frmItensLote depending on TipoConf. The Confere Lote button sends status "S"
 * for the lot through the service and reloads the list on success. Both row actions first check
 * that the current row maps to a loaded lot.
 */
namespace CodeBar_wce
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using CodeBar_wce.wscodebar;

	/// <summary>
	///		Summary description for frmPesqLotes.
	/// </summary>
	public class frmPesqLotes : System.Windows.Forms.Form
	{
		private Panel pnlGrid;
		private Panel pnlNaveg;
		private DataGrid dtgLotes;
		private DataGridTextBoxColumn dataGridTextBoxColumn1;
		private DataGridTableStyle dataGridTableStyle1;
		/// <summary>
		/// Chooses what a row action opens: 0 (the default) frmPesqPedidos, 1 frmItensLote; any
		/// other value makes double-click and Enter do nothing.
		/// </summary>
		public int TipoConf = 0;
		private Button btnConfLote;
		private DataGridTextBoxColumn dataGridTextBoxColumn2;
		private DataGridTextBoxColumn dataGridTextBoxColumn4;
		private DataGridTextBoxColumn dataGridTextBoxColumn3;

		/// <summary>
		/// Table from the latest successful load, also bound to dtgLotes; the row guards compare
		/// CurrentRowIndex with its row count.
		/// </summary>
		private System.Data.DataTable dtLotes;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Replaced by a new instance built around dtgLotes on every layout pass, that is on each
		/// activation.
		/// </summary>
		private DataGridEvenOddHandler_Ped handler;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.pnlNaveg = new System.Windows.Forms.Panel();
			this.btnConfLote = new System.Windows.Forms.Button();
			this.dtgLotes = new DataGridTerminal();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.pnlGrid.SuspendLayout();
			this.pnlNaveg.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlGrid
			// 
			this.pnlGrid.Controls.Add(this.pnlNaveg);
			this.pnlGrid.Controls.Add(this.dtgLotes);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Location = new System.Drawing.Point(0, 0);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Size = new System.Drawing.Size(638, 455);
			// 
			// pnlNaveg
			// 
			this.pnlNaveg.Controls.Add(this.btnConfLote);
			this.pnlNaveg.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlNaveg.Location = new System.Drawing.Point(0, 425);
			this.pnlNaveg.Name = "pnlNaveg";
			this.pnlNaveg.Size = new System.Drawing.Size(638, 30);
			// 
			// btnConfLote
			// 
			this.btnConfLote.Location = new System.Drawing.Point(1, 3);
			this.btnConfLote.Name = "btnConfLote";
			this.btnConfLote.Size = new System.Drawing.Size(91, 26);
			this.btnConfLote.TabIndex = 0;
			this.btnConfLote.Text = "Confere Lote";
			this.btnConfLote.Click += new System.EventHandler(this.btnConfLote_Click);
			// 
			// dtgLotes
			// 
			this.dtgLotes.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
			this.dtgLotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtgLotes.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.dtgLotes.Location = new System.Drawing.Point(0, 0);
			this.dtgLotes.Name = "dtgLotes";
			this.dtgLotes.PreferredRowHeight = 50;
			this.dtgLotes.Size = new System.Drawing.Size(638, 455);
			this.dtgLotes.TabIndex = 0;
			this.dtgLotes.TableStyles.Add(this.dataGridTableStyle1);
			this.dtgLotes.DoubleClick += new System.EventHandler(this.dtgLotes_DoubleClick);
			this.dtgLotes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtgLotes_KeyDown);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
			this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
			this.dataGridTableStyle1.MappingName = "Lotes";
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Itinerário";
			this.dataGridTextBoxColumn2.MappingName = "ITNDES";
			this.dataGridTextBoxColumn2.Width = 120;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "Qt.Ped.";
			this.dataGridTextBoxColumn4.MappingName = "QTD_PEDIDOS";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Lote";
			this.dataGridTextBoxColumn1.MappingName = "COD_LOTE";
			this.dataGridTextBoxColumn1.Width = 60;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Veículo";
			this.dataGridTextBoxColumn3.MappingName = "VEICULO";
			// 
			// frmPesqLotes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.pnlGrid);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPesqLotes";
			this.Text = "CodeBar : Consulta de Lotes";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmPesqLotes_Load);
			this.Closed += new System.EventHandler(this.frmPesqLotes_Closed);
			this.Activated += new System.EventHandler(this.frmPesqLotes_Activated);
			this.pnlGrid.ResumeLayout(false);
			this.pnlNaveg.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public frmPesqLotes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void frmPesqLotes_Closed(object sender, System.EventArgs e)
		{
			
		}
		
		private void frmPesqLotes_Load(object sender, System.EventArgs e)
		{
			
			// Coloca o foco no grid
			this.dtgLotes.Focus();
		}

		private void btnAnt_Click(object sender, System.EventArgs e)
		{
		
		}

		private void btnProx_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Every lookup uses the grid's current row; with no lot under it (an empty list, or the
		/// grid's new-row line) nothing is opened.
		/// </summary>
		private void dtgLotes_DoubleClick(object sender, System.EventArgs e)
		{
			if(dtgLotes.CurrentRowIndex < 0 || dtgLotes.CurrentRowIndex >= this.dtLotes.Rows.Count)
			{
				return;
			}

			// Carega a classe de Config
			Config cfg = new Config();

			// Verificar o tipo de conferencia 
			// se for 0 Pedido unico, muda para frmPesqPedidos
			if(this.TipoConf == 0)
			{
				// Joga para o frmpesqPedidos
				frmPesqPedidos frmPesqPed = new frmPesqPedidos();
				// Header text for the next form, e.g. lot 12, itinerary "Norte", vehicle "V1"
				// gives "Lote : 12 - Norte - Veic.: V1"; cod_lote below is parsed from the same
				// cell, so COD_LOTE must hold integer text or int.Parse throws.
				frmPesqPed.info_lote = "Lote : " + ((System.Data.DataTable)this.dtgLotes.DataSource).Rows[dtgLotes.CurrentRowIndex]["COD_LOTE"].ToString() + " - " + ((System.Data.DataTable)this.dtgLotes.DataSource).Rows[dtgLotes.CurrentRowIndex]["ITNDES"].ToString() + " - Veic.: " + ((System.Data.DataTable)this.dtgLotes.DataSource).Rows[dtgLotes.CurrentRowIndex]["VEICULO"].ToString();

				// Preenche o valor do cod_lote
				frmPesqPed.cod_lote  = int.Parse(((System.Data.DataTable)this.dtgLotes.DataSource).Rows[dtgLotes.CurrentRowIndex]["COD_LOTE"].ToString());

				
				// Cod lote operador -> Cod ped. pos
				// Coloca no zero para sinalizar que o cod lote esta no frmPesqPedido
				frmPesqPed.cod_ped_pos = 0;
                
				// 
				frmPesqPed.ShowDialog();
				
			}
			else if(this.TipoConf == 1)
			{

                // Joga para o frmItensLote
				frmItensLote frmItLt = new frmItensLote();
				// Same header format and the same integer requirement on COD_LOTE as the TipoConf
				// 0 branch.
				frmItLt.info_lote = "Lote : " + ((System.Data.DataTable)this.dtgLotes.DataSource).Rows[dtgLotes.CurrentRowIndex]["COD_LOTE"].ToString() + " - " + ((System.Data.DataTable)this.dtgLotes.DataSource).Rows[dtgLotes.CurrentRowIndex]["ITNDES"].ToString() + " - Veic.: " + ((System.Data.DataTable)this.dtgLotes.DataSource).Rows[dtgLotes.CurrentRowIndex]["VEICULO"].ToString();

				// Preenche o valor do cod_lote
				frmItLt.cod_lote  = int.Parse(((System.Data.DataTable)this.dtgLotes.DataSource).Rows[dtgLotes.CurrentRowIndex]["COD_LOTE"].ToString());

				// 
				frmItLt.ShowDialog();
			}

		}

		/// <summary>
		/// Enter reuses the double-click handler, so the keyboard path follows the same row guard
		/// and TipoConf choice.
		/// </summary>
		private void dtgLotes_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Esc para sair
			if(e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				this.Close();
			}

			// Enter para confirmar
			if(e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				// Chama o evento de duplo click no grid
				this.dtgLotes_DoubleClick(sender, e);
			}

		}

		/// <summary>
		/// Sends status "S" for the lot under the current row and reads the reply like
		/// txtLeitura_KeyDown in frmInventario: a "Método n" prefix or "false" shows an alert, any
		/// other non-empty reply reloads the list by calling frmPesqLotes_Activated directly, and
		/// an empty reply does nothing.
		/// </summary>
		private void btnConfLote_Click(object sender, System.EventArgs e)
		{
			// Sem lote na linha atual, nada a conferir
			if(dtgLotes.CurrentRowIndex < 0 || dtgLotes.CurrentRowIndex >= this.dtLotes.Rows.Count)
			{
				return;
			}
			// Pega o lote
			int cod_lote = int.Parse(((System.Data.DataTable)this.dtgLotes.DataSource).Rows[dtgLotes.CurrentRowIndex]["COD_LOTE"].ToString());
			// Alterar
			string sRetorno = this.SetCodeBarStatusLote(cod_lote, "S");											
			//
			frmAlertas frmAlerta; 
			// Caso de erro
			if(sRetorno.Length > 0)
			{
				// Pega 8 caracteres de retorno
				if(sRetorno.StartsWith("Método n", StringComparison.Ordinal))
				{
					// Alerta Visual
					frmAlerta = new frmAlertas();
					// The fixed prefix is removed before display and the list is left as it is.
					frmAlerta.SetMessage(sRetorno.Replace("Método não executado -",""));			
					frmAlerta.ShowDialog();					
					return;
				}
				else
				{
					// Dá erro no retorno
					if(sRetorno == "false")
					{
						// Alerta Visual
						frmAlerta = new frmAlertas();
						// "false" also stands for any exception inside SetCodeBarStatusLote, which
						// turns failures into that text.
						frmAlerta.SetMessage(sRetorno);			
						frmAlerta.ShowDialog();					
						//
						
						//							
						return;
					}
					else
					{
						// Carrega o grid novamente com o status fechado
						frmPesqLotes_Activated(sender, e);
						
					}
				}
			}
		}
		#region Layout Grids
		
		/// <summary>
		/// Rebuilds the only table style on each call; its MappingName "Lotes" must equal the
		/// TableName frmPesqLotes_Activated gives the loaded table, or the grid shows the raw
		/// columns instead. Unlike the designer style it adds a STATUS_LOTE column.
		/// </summary>
		private void ConfiguraLayoutGrid()
		{
			handler = new DataGridEvenOddHandler_Ped(dtgLotes);

			// Clear the Existing TableStyles:
			dtgLotes.TableStyles.Clear();
			
			// 
			dtgLotes.PreferredRowHeight = 50 ;
			DataGridTableStyle dgStyle = new DataGridTableStyle();
			dgStyle.MappingName = "Lotes";  

			// Itinerarios
			DataGridColumnStyle ColItinerario = new DataGridTextBoxColumn();
			ColItinerario.MappingName = "ITNDES";
			ColItinerario.HeaderText = "Itinerário";
			ColItinerario.Width= 120;
			dgStyle.GridColumnStyles.Add(ColItinerario);
			
			// Qtd Pedido
			DataGridColumnStyle ColQtdPedidos = new DataGridTextBoxColumn();
			ColQtdPedidos.MappingName = "QTD_PEDIDOS";
			ColQtdPedidos.HeaderText = "Qtd.Ped";
			ColQtdPedidos.Width= 50;
			dgStyle.GridColumnStyles.Add(ColQtdPedidos);

			// Lote
			DataGridColumnStyle ColLote = new DataGridTextBoxColumn();
			ColLote.MappingName = "COD_LOTE";
			// An empty cell in the lot column displays blank rather than the grid's default null
			// text.
			ColLote.NullText = "";
			ColLote.HeaderText = "Lote";
			ColLote.Width= 60;
			dgStyle.GridColumnStyles.Add(ColLote);

			// Status do lote
			DataGridColumnStyle ColStatusLote = new DataGridTextBoxColumn();
			ColStatusLote.MappingName = "STATUS_LOTE";
			ColStatusLote.HeaderText = "Status";
			ColStatusLote.Width= 100;
			dgStyle.GridColumnStyles.Add(ColStatusLote);


			// Veiculo
			DataGridColumnStyle ColVeiculo = new DataGridTextBoxColumn();
			ColVeiculo.MappingName = "VEICULO";
			ColVeiculo.HeaderText = "Veículo";
			ColVeiculo.Width= 50;
			dgStyle.GridColumnStyles.Add(ColVeiculo);

			
			
			dtgLotes.TableStyles.Add(dgStyle);

		}
		#endregion

		/// <summary>
		/// Runs on every activation: layout first, then a fresh service call with the URL from
		/// Config, so each return to this form shows the service's current open lots.
		/// </summary>
		private void frmPesqLotes_Activated(object sender, System.EventArgs e)
		{
			//
			wscodebar.WSCodeBar wsCodeBar = new WSCodeBar();
			string msgErro = "";
		

			// Estrutura do grid 
			this.ConfiguraLayoutGrid();

			Config cfg = new Config();

			wsCodeBar.Url = cfg.URLWebService;

			// Varifica a Excessão
			try
			{
				//
				dtLotes = wsCodeBar.GetLotesAberto("", "", out msgErro).Tables[0];
				// Renamed to "Lotes" so the table style from ConfiguraLayoutGrid applies to it.
				dtLotes.TableName = "Lotes";

				// Preenche o grid
				this.dtgLotes.DataSource = dtLotes;
				this.dtgLotes.Focus();
			}
			catch(Exception err)
			{
				// Shows the failure and closes the list, since the alert's closing activates the
				// form again and would call the service once more.
				frmAlertas frmAlerta = new frmAlertas();
				frmAlerta.SetMessage("Erro ao carregar o lotes em aberto. " + err.Message.ToString());
				frmAlerta.ShowDialog();
				frmAlerta.Dispose();
				this.Close();
			}

		}

		/// <summary>
		/// Returns whatever SetStatusLote replies, or "false" when creating the client, reading
		/// Config or the call throws; on the success path the initial "true" is replaced by the
		/// reply.
		/// </summary>
		public string SetCodeBarStatusLote(int cod_lote, string status_lote)
		{
			string sResult = "true";
			try
			{
				wscodebar.WSCodeBar wsCode = new WSCodeBar();
			
				Config cfg = new Config();

				wsCode.Url = cfg.URLWebService;
				// 
				sResult = wsCode.SetStatusLote("","", 1, cod_lote, status_lote);
			}
			catch(Exception)
			{
				sResult = "false";
				
			}

			return sResult;
		}


	}
}
