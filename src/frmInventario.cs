/*
 * Collects barcode readings into an inventory list shown in a grid. On load the grid gets a column
 * style and an empty DataTable whose name matches it. Each Enter in the reading box or the grid
 * hands the typed text and that table to a Leitura, checks expiry and sends the reading through
 * the overridable EnviaLeitura. A usable reply lets the Leitura fill the list. Escape closes the
 * form, and each failure path shows an frmAlertas dialog and clears the box.
 */
namespace CodeBar_wce
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;

	/// <summary>
	///		Summary description for frmInventario.
	/// </summary>
	public class frmInventario : System.Windows.Forms.Form
	{
		private Panel pnlTxtLeitura;
		private Panel pnlDtg;
		/// <summary>
		/// Built as a DataGridTerminal; its KeyDown shares the reading box's handler, so Enter or
		/// Escape pressed while the grid has focus act on the text in the box.
		/// </summary>
		private DataGrid dtgInventario;
		private TextBox txtLeitura;
		/// <summary>
		/// Designer style mapped to "Devol"; ConfigLayoutGrid clears all styles on load, so only
		/// its "Inventário" style is in effect.
		/// </summary>
		private DataGridTableStyle dataGridTableStyle1;
		private MainMenu mainMenu1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnlTxtLeitura = new System.Windows.Forms.Panel();
            this.txtLeitura = new System.Windows.Forms.TextBox();
            this.pnlDtg = new System.Windows.Forms.Panel();
            this.dtgInventario = new DataGridTerminal();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.pnlTxtLeitura.SuspendLayout();
            this.pnlDtg.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTxtLeitura
            // 
            this.pnlTxtLeitura.Controls.Add(this.txtLeitura);
            this.pnlTxtLeitura.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTxtLeitura.Location = new System.Drawing.Point(0, 0);
            this.pnlTxtLeitura.Name = "pnlTxtLeitura";
            this.pnlTxtLeitura.Size = new System.Drawing.Size(638, 31);
            // 
            // txtLeitura
            // 
            this.txtLeitura.BackColor = System.Drawing.Color.SkyBlue;
            this.txtLeitura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLeitura.Location = new System.Drawing.Point(0, 0);
            this.txtLeitura.Name = "txtLeitura";
            this.txtLeitura.Size = new System.Drawing.Size(638, 23);
            this.txtLeitura.TabIndex = 0;
            this.txtLeitura.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLeitura_KeyDown);
            // 
            // pnlDtg
            // 
            this.pnlDtg.Controls.Add(this.dtgInventario);
            this.pnlDtg.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDtg.Location = new System.Drawing.Point(0, 31);
            this.pnlDtg.Name = "pnlDtg";
            this.pnlDtg.Size = new System.Drawing.Size(638, 220);
            // 
            // dtgInventario
            // 
            this.dtgInventario.BackColor = System.Drawing.Color.White;
            this.dtgInventario.BackgroundColor = System.Drawing.Color.SkyBlue;
            this.dtgInventario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgInventario.Location = new System.Drawing.Point(0, 0);
            this.dtgInventario.Name = "dtgInventario";
            this.dtgInventario.Size = new System.Drawing.Size(638, 220);
            this.dtgInventario.TabIndex = 0;
            this.dtgInventario.TableStyles.Add(this.dataGridTableStyle1);
            this.dtgInventario.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLeitura_KeyDown);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.MappingName = "Devol";
            // 
            // frmInventario
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.pnlDtg);
            this.Controls.Add(this.pnlTxtLeitura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInventario";
            this.Text = "CodeBar : Inventário";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmInventario_Load);
            this.pnlTxtLeitura.ResumeLayout(false);
            this.pnlDtg.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		public frmInventario()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
	
		private void txtLeitura_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				// ESC PARA SAIR
				this.Close();
			}

			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				// Carrega a leitura efetuada
				Leitura ltr;
				frmAlertas frmAlerta; 
				
				// Stays empty only if EnviaLeitura returns an empty string; then no branch below
				// runs, no alert appears and the reading stays in the box.
				string sRetorno = "";
				//
				ltr = new Leitura(this.txtLeitura.Text, 0, (System.Data.DataTable)this.dtgInventario.DataSource);
				//
				// Valida a validadde do produto
				if(ltr.ValidarValidade() == false)
				{
					// Alerta Visual
					frmAlerta = new frmAlertas();					
					// An expired product stops here: nothing is sent and the box is cleared for
					// the next scan.
					frmAlerta.SetMessage("Produto vencido !");			
					frmAlerta.ShowDialog();					
					frmAlerta.Dispose();
					//					
					this.txtLeitura.Text = "";
					return;
				}
				//
				// Fazer a leitura do codigo de barrar
				sRetorno = this.EnviaLeitura(ltr);
				//	
				// Leitura realizada com sucesso
				if(sRetorno.Length > 0)
				{
					// Pega 8 caracteres de retorno
					if(sRetorno.StartsWith("Método n", StringComparison.Ordinal))
					{
						// Alerta Visual
						frmAlerta = new frmAlertas();
						// Replies starting with "Método n" are treated as errors and shown with
						// the fixed prefix cut off, e.g. "Método não executado - Lote fechado"
						// displays " Lote fechado".
						frmAlerta.SetMessage(sRetorno.Replace("Método não executado -",""));			
						frmAlerta.ShowDialog();							
						frmAlerta.Dispose();
						this.txtLeitura.Text = "";
						return;
					}
					else
					{
						// Dá erro no retorno
						if(sRetorno == "false")
						{
							// Alerta Visual
							frmAlerta = new frmAlertas();
							// A reply of exactly "false" is shown as is; any other non-empty reply
							// counts as success and reaches the grid update below.
							frmAlerta.SetMessage(sRetorno);			
							frmAlerta.ShowDialog();					
							frmAlerta.Dispose();
							//
							
							this.txtLeitura.Text = "";
							return;
						}

						//
						// Add os dados na tela
						ltr.PreencheGridDevol();
						// Moves the grid to the last row, the reading just listed.
						dtgInventario.CurrentRowIndex = ((System.Data.DataTable)this.dtgInventario.DataSource).Rows.Count - 1;
						this.txtLeitura.Text = "";

						//
						this.txtLeitura.Focus();
					}

				}

				// Fim do 1o if

			}
		}

		/// <summary>
		/// Sends the reading to the service; frmDevItens sends it as a return instead.
		/// </summary>
		protected virtual string EnviaLeitura(Leitura ltr)
		{
			// Default send path for inventory readings; the returned string drives the
			// alert-or-add choice in txtLeitura_KeyDown.
			return ltr.SetCodeBarInventario();
		}

		private void dtgItensDev_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Esc para sair
			if(e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				this.Close();
			}
		}
		
		/// <summary>
		/// Grid columns come from this style only when the bound DataTable's TableName equals its
		/// MappingName "Inventário"; frmInventario_Load sets that name, and changing one without
		/// the other makes the grid fall back to showing every column with default headers.
		/// </summary>
		private void ConfigLayoutGrid()
		{
			// 
			dtgInventario.TableStyles.Clear();
			
			//
			dtgInventario.PreferredRowHeight = 20;
			DataGridTableStyle dgStyle = new DataGridTableStyle();
			dgStyle.MappingName = "Inventário";  

			// Lote
			DataGridColumnStyle colNumberStyle0 = new DataGridTextBoxColumn();
			colNumberStyle0.MappingName = "COD_LOTE";
			colNumberStyle0.HeaderText = "Lote";
			colNumberStyle0.Width= 60;
			dgStyle.GridColumnStyles.Add(colNumberStyle0);

			//  Item
			DataGridColumnStyle colNumberStyle1 = new DataGridTextBoxColumn();
			colNumberStyle1.MappingName = "ITEM";
			colNumberStyle1.HeaderText = "Item";
			colNumberStyle1.Width= 30;
			dgStyle.GridColumnStyles.Add(colNumberStyle1);

			// Seq
			DataGridColumnStyle colNumberStyle2 = new DataGridTextBoxColumn();
			colNumberStyle2.MappingName = "SEQ";
			colNumberStyle2.HeaderText = "Seq.";
			colNumberStyle2.Width= 30;
			dgStyle.GridColumnStyles.Add(colNumberStyle2);
			
			// QTD
			DataGridColumnStyle colNumberStyle5 = new DataGridTextBoxColumn();
			colNumberStyle5.MappingName = "QTD";
			colNumberStyle5.HeaderText = "Qtd";
			colNumberStyle5.Width= 50;
			dgStyle.GridColumnStyles.Add(colNumberStyle5);
			
			// Codigo Produto
			DataGridColumnStyle colNumberStyle6 = new DataGridTextBoxColumn();
			colNumberStyle6.MappingName = "COD_PROD";
			colNumberStyle6.HeaderText = "Cód.Prod";
			colNumberStyle6.Width= 60;
			dgStyle.GridColumnStyles.Add(colNumberStyle6);

			// Codigo Etiqueta leitura
			DataGridColumnStyle colNumberStyle7 = new DataGridTextBoxColumn();
			colNumberStyle7.MappingName = "COD_ETIQUETA";
			colNumberStyle7.HeaderText = "Etiqueta";
			colNumberStyle7.Width= 250;
			dgStyle.GridColumnStyles.Add(colNumberStyle7);
			
			dtgInventario.TableStyles.Add(dgStyle);
		}

		/// <summary>
		/// Builds the style first, then the table, so that txtLeitura_KeyDown finds a DataTable
		/// behind the grid when it casts DataSource.
		/// </summary>
		private void frmInventario_Load(object sender, System.EventArgs e)
		{
			// Config o grid
			this.ConfigLayoutGrid();

			// Carrega o dtg
			System.Data.DataTable dt = new DataTable();
			dt.TableName = "Inventário";
			// Coloca o titulo
			this.Text = "Inventário";
						
			// Coluna da tabela inventario
			dt.Columns.Add("COD_LOTE");					// O cod lote
			dt.Columns.Add("ITEM");						// O item
			dt.Columns.Add("SEQ");						// A sequencia
			dt.Columns.Add("QTD");						// A quantidade lida do produto
			dt.Columns.Add("COD_PROD");					// Codigo produto
			// All six columns default to string type, and their names must match the MappingName
			// values in ConfigLayoutGrid to be displayed.
			dt.Columns.Add("COD_ETIQUETA");					// Codigo etiqueta lida

			// Adicionar as colunas
			dtgInventario.DataSource = dt;

			// Coloca o leitura 
			this.txtLeitura.Text = "";
			this.txtLeitura.Focus();

		}
	}
}
