/*
 * Runs a scanning screen for the items of one lot. On load it fills the sector combo and then the
 * items grid from the web service. Each code read into the text box is checked against the loaded
 * items, recorded against the lot by the service, and the grid is then reloaded. TipoSetor (from
 * the combo text) and index_prod_lido (from the last read found in the lot) are the state shared
 * by the combo, the scan handler and the grid refresh. The Limpa Item button clears the conference
 * of the grid's current row through the service, and Escape in the combo, grid or scan box closes
 * the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CodeBar_wce.wscodebar;

namespace CodeBar_wce
{
    public class frmItensLote : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbbTipoSetorEstoque;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblLote;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGrid dtgMercCarregItens;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.TextBox txtLeitura;
        private System.Windows.Forms.Button btnLimpaItem;
     
        private System.Data.DataTable dtTipoSetEst;
        private System.Data.DataTable dtMercCarrega;
        /// <summary>
        /// Text shown in lblLote on load. It is read in Load, so the caller sets it before the form
        /// is shown.
        /// </summary>
        public string info_lote;
        /// <summary>
        /// Lot passed to each web service call here: sector lookup, item list, recording a read and
        /// clearing an item. It is read in Load, so it must be set before the form is shown.
        /// </summary>
        public int cod_lote;
        /// <summary>
        /// Sector code parsed from the combo text and sent to GetItensLoteMercCarreg. It keeps its
        /// last value while the combo text has no "-".
        /// </summary>
        public int TipoSetor;
        public int pos;
        /// <summary>
        /// Grid row of the last read found in the lot. It is set even when the product then fails
        /// the validity check, and the next grid refresh applies it as the current row only when it
        /// is above 0.
        /// </summary>
        public int index_prod_lido;

        private DataGridEvenOddHandler handler;
        private System.Data.DataTable dtItensLotes;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose; base.Dispose runs in both
        /// cases.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
   
        /// <summary>
        /// Controls are added in the order panel3, panel2, combo, panel1, and docking lays out the
        /// last added first. So panel1 takes the bottom, the combo the top, panel2 the bottom above
        /// panel1, and panel3 fills the rest. The grid is built as DataGridTerminal, and
        /// dataGridTableStyle1 (mapped to "Itens") is cleared by ConfiguraLayoutGrid on the first
        /// refresh.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLimpaItem = new System.Windows.Forms.Button();
            this.lblLote = new System.Windows.Forms.Label();
            this.cbbTipoSetorEstoque = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtLeitura = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dtgMercCarregItens = new DataGridTerminal();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnLimpaItem);
            this.panel1.Controls.Add(this.lblLote);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 420);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 35);
            // 
            // btnLimpaItem
            // 
            this.btnLimpaItem.Location = new System.Drawing.Point(164, -1);
            this.btnLimpaItem.Name = "btnLimpaItem";
            this.btnLimpaItem.Size = new System.Drawing.Size(77, 33);
            this.btnLimpaItem.TabIndex = 1;
            this.btnLimpaItem.Text = "Limpa Item";
            this.btnLimpaItem.Click += new System.EventHandler(this.btnLimpaItem_Click);
            // 
            // lblLote
            // 
            this.lblLote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblLote.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
            this.lblLote.Location = new System.Drawing.Point(0, 0);
            this.lblLote.Name = "lblLote";
            this.lblLote.Size = new System.Drawing.Size(158, 35);
            this.lblLote.Text = "Lote : 123456 - CAMPINAS E REGIÃO";
            this.lblLote.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbbTipoSetorEstoque
            // 
            this.cbbTipoSetorEstoque.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbbTipoSetorEstoque.Location = new System.Drawing.Point(0, 0);
            this.cbbTipoSetorEstoque.Name = "cbbTipoSetorEstoque";
            this.cbbTipoSetorEstoque.Size = new System.Drawing.Size(638, 23);
            this.cbbTipoSetorEstoque.TabIndex = 1;
            this.cbbTipoSetorEstoque.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbbTipoSetorEstoque_KeyDown);
            this.cbbTipoSetorEstoque.TextChanged += new System.EventHandler(this.cbbTipoSetorEstoque_TextChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtLeitura);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 396);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 24);
            // 
            // txtLeitura
            // 
            this.txtLeitura.AcceptsReturn = true;
            this.txtLeitura.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.txtLeitura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLeitura.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.txtLeitura.Location = new System.Drawing.Point(0, 0);
            this.txtLeitura.MaxLength = 100;
            this.txtLeitura.Name = "txtLeitura";
            this.txtLeitura.Size = new System.Drawing.Size(638, 21);
            this.txtLeitura.TabIndex = 7;
            this.txtLeitura.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLeitura_KeyDown);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dtgMercCarregItens);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 23);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(638, 373);
            // 
            // dtgMercCarregItens
            // 
            this.dtgMercCarregItens.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dtgMercCarregItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgMercCarregItens.Location = new System.Drawing.Point(0, 0);
            this.dtgMercCarregItens.Name = "dtgMercCarregItens";
            this.dtgMercCarregItens.PreferredRowHeight = 50;
            this.dtgMercCarregItens.RowHeadersVisible = false;
            this.dtgMercCarregItens.Size = new System.Drawing.Size(638, 373);
            this.dtgMercCarregItens.TabIndex = 6;
            this.dtgMercCarregItens.TableStyles.Add(this.dataGridTableStyle1);
            this.dtgMercCarregItens.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtgMercCarregItens_KeyDown);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.MappingName = "Itens";
            // 
            // frmItensLote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cbbTipoSetorEstoque);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmItensLote";
            this.Text = "CodeBar : Itens Carregamento";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmItensLote_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }    
        
        public frmItensLote()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Escape closes without returning, which is harmless because the same key cannot also be
        /// Enter. Enter runs the read through three gates in order: found in the lot, within
        /// validity, then recorded by the service. A failure at the first two gates shows an alert,
        /// clears the box and stops.
        /// </summary>
        private void txtLeitura_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {

                // Leitura receives the scanned text and dtItensLotes, the table loaded by the most
                // recent grid refresh.
                Leitura L = new Leitura(txtLeitura.Text, 0, dtItensLotes);
               
                //Valida Existencia do PEDIDO
                if (!L.ValidarExistenciaPedido())
                {
                    //Tela de Erro!!!
                    frmAlertas f_alerta = new frmAlertas();
                    f_alerta.SetMessage("Produto não encontrado no lote ! "+L.cod_prod.ToString()+"  "+L.MensagemErro);
                    f_alerta.ShowDialog();
                    f_alerta.Dispose();
                    txtLeitura.Text = "";
                    return;
                }
                // This is stored before the validity check, so an expired product still moves the
                // grid cursor on the next refresh.
                index_prod_lido = L.index_prod_lido;
                //Valida a Validade do produto
                if (!L.ValidarValidade())
                {
                    //Tela de Erro!!!
                    frmAlertas f_alerta = new frmAlertas();
                    f_alerta.SetMessage("Produto vencido !");
                    f_alerta.ShowDialog();
                    f_alerta.Dispose();
                    
                    txtLeitura.Text = "";
                    return;
                }
                // The service reply is a string. Text starting with "Método n" is shown with its
                // prefix removed, "false" is shown as it is, and any other non-empty text reloads
                // the grid and clears the box. An empty reply enters none of these branches.
                string s_Erro = L.SetCodeBarItemLote(cod_lote);
                if (s_Erro.Length>0)
                {
                    if (s_Erro.StartsWith("Método n"))
                    {
                        frmAlertas f_alerta = new frmAlertas();
                        // For example, "Método não executado - lote fechado" is shown as " lote
                        // fechado", with the leading space kept.
                        f_alerta.SetMessage(s_Erro.Replace("Método não executado -", ""));
                        f_alerta.ShowDialog();
                        f_alerta.Dispose();
                        txtLeitura.Text = "";
                        return;
                    }
                    else
                    {
                        if (s_Erro == "false")
                        {
                            frmAlertas f_alerta = new frmAlertas();
                            f_alerta.SetMessage(s_Erro);
                            f_alerta.ShowDialog();
                            f_alerta.Dispose();
                            txtLeitura.Text = "";
                            return;
                        }
                        else
                        {
                            //Atualiza Grid de Itens do Carregamento
                            CarregaItensLote();
                            txtLeitura.Text = "";
                        }
                    }
                }
           }
        }

        /// <summary>
        /// Fires on every text change, including the one raised by binding the data source and each
        /// keystroke while typing. Each change therefore makes a web service call. Focus returns to
        /// the scan box after the refresh, which itself focuses the grid.
        /// </summary>
        private void cbbTipoSetorEstoque_TextChanged(object sender, System.EventArgs e)
        {
            // Metodo que devolve o codigo do setor de estoque
            TipoSetorEstoque();
            AtualizaGridItensLote();
            txtLeitura.Focus();
        }
        private void TipoSetorEstoque()
        {
            // Takes the text before the first "-" as the sector code, so an entry "12-..." gives
            // TipoSetor 12. Text with no "-" (being typed, or an empty combo) keeps the last
            // sector; a non-numeric prefix makes int.Parse throw.
            if (cbbTipoSetorEstoque.Text.IndexOf("-") < 0)
            {
                return;
            }
            TipoSetor = int.Parse(cbbTipoSetorEstoque.Text.Substring(0, cbbTipoSetorEstoque.Text.IndexOf("-")));
        }
        /// <summary>
        /// Column styles are rebuilt before the data is fetched. Any failure, including the service
        /// call, is rethrown with a Portuguese prefix followed by the original message.
        /// </summary>
        private void AtualizaGridItensLote()
        {

            ConfiguraLayoutGrid();
          
            //Busca Mercadorias para Carregamento
            WSCodeBar ws = new WSCodeBar();
            string S_error_code = "";
            CodeBar_wce.Config config = new Config();
            // The service URL is read from Config on each refresh.
            ws.Url = config.URLWebService;

            try
            {
                // Only the first table of the reply is used. The "" , "" , 1 leading arguments
                // match the other two service calls in this form, and the lot and sector are
                // passed after them.
                dtItensLotes = ws.GetItensLoteMercCarreg("", "", 1, cod_lote, TipoSetor, out S_error_code).Tables[0];
                // This name must stay equal to the MappingName set in ConfiguraLayoutGrid, or the
                // grid ignores the column styles.
                dtItensLotes.TableName = "Itens Lote";

                if (dtItensLotes != null)
                {
                    dtgMercCarregItens.DataSource = dtItensLotes;

                
                    // Only rows above 0 are restored. A value of 0, which is also the field's
                    // initial value, leaves the cursor where binding put it.
                    if (index_prod_lido > 0)
                    {
                        dtgMercCarregItens.CurrentRowIndex = index_prod_lido;
                    }

                }
                dtgMercCarregItens.Focus();
            }
            catch (Exception E)
            {
                throw new Exception("Erro ao carregar itens do Lote. " + E.Message.ToString());
            }
        }
        /// <summary>
        /// TipoExibicaoProdutos picks one of two layouts. "0" gives 50-pixel rows with the
        /// description first at width 100. "1" gives 20-pixel rows with the code first and the
        /// description widened to 180. Any other value adds no style after the Clear, so the grid
        /// falls back to its default columns. Columns appear in the order they are added.
        /// </summary>
        private void ConfiguraLayoutGrid()
        {
            //Muda a Cor
            handler = new DataGridEvenOddHandler(dtgMercCarregItens);
            // Removes the designer style and any style left by an earlier refresh, since each call
            // adds a new one.
            dtgMercCarregItens.TableStyles.Clear();

            Config C = new Config();
            if (C.TipoExibicaoProdutos == "0")
            {
                this.dtgMercCarregItens.PreferredRowHeight = 50;
                DataGridTableStyle style1 = new DataGridTableStyle();
                style1.MappingName = "Itens Lote";
                {

                    // DESCRICAO
                    DataGridColumnStyle columnStyle1 = new DataGridTextBoxColumn();
                    columnStyle1.MappingName = "DESCRICAO";
                    columnStyle1.HeaderText = "Descrição";
                    columnStyle1.Width = 100;
                    style1.GridColumnStyles.Add(columnStyle1);


                    DataGridColumnStyle columnStyle4 = new DataGridTextBoxColumn();
                    columnStyle4.MappingName = "QTD_FORMATADA";
                    columnStyle4.HeaderText = "P.E";
                    columnStyle4.Width = 60;
                    style1.GridColumnStyles.Add(columnStyle4);


                    DataGridColumnStyle columnStyle3 = new DataGridTextBoxColumn();
                    columnStyle3.MappingName = "QTD";
                    columnStyle3.HeaderText = "Qtd";
                    columnStyle3.Width = 60;
                    style1.GridColumnStyles.Add(columnStyle3);



                    DataGridColumnStyle columnStyle5 = new DataGridTextBoxColumn();
                    columnStyle5.MappingName = "QTDCONF_FAT";
                    // An empty NullText keeps a null confirmed count blank instead of showing the
                    // grid's default null marker.
                    columnStyle5.NullText = "";
                    columnStyle5.HeaderText = "Qtd Conf.";
                    columnStyle5.Width = 60;
                    style1.GridColumnStyles.Add(columnStyle5);



                    DataGridColumnStyle columnStyle6 = new DataGridTextBoxColumn();
                    columnStyle6.MappingName = "COD_PROD";
                    columnStyle6.HeaderText = "Código";
                    columnStyle6.Width = 50;
                    style1.GridColumnStyles.Add(columnStyle6);


                    DataGridColumnStyle columnStyle2 = new DataGridTextBoxColumn();
                    columnStyle2.MappingName = "ITEM";
                    columnStyle2.HeaderText = "Item";
                    columnStyle2.Width = 30;
                    style1.GridColumnStyles.Add(columnStyle2);



                    // PERC_TOLERANCIA_FC
                    DataGridColumnStyle columnStyle7 = new DataGridTextBoxColumn();
                    columnStyle7.MappingName = "PERC_TOLERANCIA_FC";
                    columnStyle7.HeaderText = "% Tolerância";
                    columnStyle7.Width = 80;
                    style1.GridColumnStyles.Add(columnStyle7);


                    // PROCODBAR
                    DataGridColumnStyle columnStyle8 = new DataGridTextBoxColumn();
                    columnStyle8.MappingName = "PROCODBAR"; 
                    columnStyle8.HeaderText = "Cód.Barras";
                    columnStyle8.Width = 100;
                    style1.GridColumnStyles.Add(columnStyle8);

                    // PROCODBAR PE
                    DataGridColumnStyle columnStyle9 = new DataGridTextBoxColumn();
                    columnStyle9.MappingName = "PROCODBARPE";
                    columnStyle9.HeaderText = "Cód.Barras PE";
                    columnStyle9.Width = 100;
                    style1.GridColumnStyles.Add(columnStyle9);

                    // CAP.PESO
                    DataGridColumnStyle columnStyle10 = new DataGridTextBoxColumn();
                    columnStyle10.MappingName = "HAB_CAPPESO";
                    columnStyle10.HeaderText = "Cap.Peso";
                    columnStyle10.Width = 60;
                    style1.GridColumnStyles.Add(columnStyle10);

                }

                this.dtgMercCarregItens.TableStyles.Add(style1);

            }
            // Tested separately from "0", so at most one of the two blocks adds a style in a call.
            if (C.TipoExibicaoProdutos == "1")
            {
                this.dtgMercCarregItens.PreferredRowHeight = 20;
                DataGridTableStyle style1 = new DataGridTableStyle();
                style1.MappingName = "Itens Lote";
                {
                    // COD_PROD
                    DataGridColumnStyle columnStyle6 = new DataGridTextBoxColumn();
                    columnStyle6.MappingName = "COD_PROD";
                    columnStyle6.HeaderText = "Código";
                    columnStyle6.Width = 50;
                    style1.GridColumnStyles.Add(columnStyle6);

                    DataGridColumnStyle columnStyle4 = new DataGridTextBoxColumn();
                    columnStyle4.MappingName = "QTD_FORMATADA";
                    columnStyle4.HeaderText = "P.E";
                    columnStyle4.Width = 60;
                    style1.GridColumnStyles.Add(columnStyle4);


                    DataGridColumnStyle columnStyle3 = new DataGridTextBoxColumn();
                    columnStyle3.MappingName = "QTD";
                    columnStyle3.HeaderText = "Qtd";
                    columnStyle3.Width = 60;
                    style1.GridColumnStyles.Add(columnStyle3);



                    DataGridColumnStyle columnStyle5 = new DataGridTextBoxColumn();
                    columnStyle5.MappingName = "QTDCONF_FAT";
                    columnStyle5.HeaderText = "Qtd Conf.";
                    columnStyle5.Width = 60;
                    columnStyle5.NullText = "";
                    style1.GridColumnStyles.Add(columnStyle5);

                    // DESCRICAO
                    DataGridColumnStyle columnStyle1 = new DataGridTextBoxColumn();
                    columnStyle1.MappingName = "DESCRICAO";
                    columnStyle1.HeaderText = "Descrição";
                    columnStyle1.Width = 180;
                    style1.GridColumnStyles.Add(columnStyle1);


                    DataGridColumnStyle columnStyle2 = new DataGridTextBoxColumn();
                    columnStyle2.MappingName = "ITEM";
                    columnStyle2.HeaderText = "Item";
                    columnStyle2.Width = 30;
                    style1.GridColumnStyles.Add(columnStyle2);



                    // PERC_TOLERANCIA_FC
                    DataGridColumnStyle columnStyle7 = new DataGridTextBoxColumn();
                    columnStyle7.MappingName = "PERC_TOLERANCIA_FC";
                    columnStyle7.HeaderText = "% Tolerância";
                    columnStyle7.Width = 80;
                    style1.GridColumnStyles.Add(columnStyle7);



                    // PROCODBAR
                    DataGridColumnStyle columnStyle8 = new DataGridTextBoxColumn();
                    columnStyle8.MappingName = "PROCODBAR";
                    columnStyle8.HeaderText = "Cód.Barras";
                    columnStyle8.Width = 100;
                    style1.GridColumnStyles.Add(columnStyle8);


                    // PROCODBAR PE
                    DataGridColumnStyle columnStyle9 = new DataGridTextBoxColumn();
                    columnStyle9.MappingName = "PROCODBARPE";
                    columnStyle9.HeaderText = "Cód.Barras PE";
                    columnStyle9.Width = 100;
                    style1.GridColumnStyles.Add(columnStyle9);

                    // CAP.PESO
                    DataGridColumnStyle columnStyle10 = new DataGridTextBoxColumn();
                    columnStyle10.MappingName = "HAB_CAPPESO";
                    columnStyle10.HeaderText = "Cap.Peso";
                    columnStyle10.Width = 60;
                    style1.GridColumnStyles.Add(columnStyle10);

                }

                this.dtgMercCarregItens.TableStyles.Add(style1);

            }

        }

        /// <summary>
        /// The combo is loaded first so TipoSetor holds a sector before CarregaItensLote fetches
        /// the grid. lblLote then has its designer text replaced by info_lote.
        /// </summary>
        private void frmItensLote_Load(object sender, System.EventArgs e)
        {
            CarregaComboTipoSetor();
            CarregaItensLote();
            lblLote.Text = info_lote;
        }

        /// <summary>
        /// Grid refresh followed by focus on the scan box. It is used on load, after a successful
        /// read and after clearing an item.
        /// </summary>
        private void CarregaItensLote()
        {
            AtualizaGridItensLote();
            txtLeitura.Focus();
        }
        /// <summary>
        /// Same Escape-to-close behaviour as the scan box and the grid.
        /// </summary>
        private void cbbTipoSetorEstoque_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
        }

        private void dtgMercCarregItens_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Sectors come from GetTipoSetorEstoque for cod_lote, and only the first table of the
        /// reply is bound.
        /// </summary>
        private void CarregaComboTipoSetor()
        {
            WSCodeBar ws = new WSCodeBar();
            string S_error_code = "";
            CodeBar_wce.Config config = new Config();
            ws.Url = config.URLWebService;

            dtTipoSetEst = null;
            dtTipoSetEst = ws.GetTipoSetorEstoque("", "", 1, cod_lote, out S_error_code).Tables[0];
            dtTipoSetEst.TableName = "Mercadorias para Carregamento";
            // Binding the data source changes the combo text and raises TextChanged, which already
            // loads the grid once before TipoSetorEstoque runs on the next line. ValueMember goes
            // first so that text is already a "code-name" entry.
            cbbTipoSetorEstoque.ValueMember = "COMBO";
            cbbTipoSetorEstoque.DataSource = dtTipoSetEst;
            TipoSetorEstoque();
        }
        private void LimpaItem()
        {
            // Reads the row under the grid cursor from the bound table; with no table, or no row
            // under the cursor, there is no item to clear. A COD_PROD that is not an integer
            // makes int.Parse throw.
            if (dtgMercCarregItens.DataSource == null || dtgMercCarregItens.CurrentRowIndex < 0 || dtgMercCarregItens.CurrentRowIndex >= ((DataTable)(dtgMercCarregItens.DataSource)).Rows.Count)
            {
                return;
            }
            int cod_prod = int.Parse(((DataTable)(dtgMercCarregItens.DataSource)).Rows[dtgMercCarregItens.CurrentRowIndex]["COD_PROD"].ToString());
            string s_Prod = ((DataTable)(dtgMercCarregItens.DataSource)).Rows[dtgMercCarregItens.CurrentRowIndex]["DESCRICAO"].ToString();
            string str = "Deseja limpar conferência do item: " + cod_prod + "-" + s_Prod + " ?";
            string caption = "Limpa Item";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;

            // Displays the MessageBox.
            result = MessageBox.Show(str, caption, buttons, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            // Yes is the default button. Only a Yes reply calls DelItemLote for this lot and
            // product and then reloads the grid, which also returns focus to the scan box.
            if (result == DialogResult.Yes)
            {
                WSCodeBar ws = new WSCodeBar();
                CodeBar_wce.Config config = new Config();
                ws.Url = config.URLWebService;
                ws.DelItemLote("", "", 1,cod_lote,cod_prod);
                CarregaItensLote();
            }
           
        }

        /// <summary>
        /// Delegates to LimpaItem, which asks for confirmation before calling the service.
        /// </summary>
        private void btnLimpaItem_Click(object sender, System.EventArgs e)
        {
            LimpaItem();
        }




    }
}
