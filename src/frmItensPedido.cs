/*
 * Drives barcode checking of one sales order's items against a web service. The form loads the
 * order's items (by cod_ped) into a grid; each Enter in the scan box builds a Leitura from the
 * scanned text and the loaded table, checks that the product belongs to the order, runs a two-scan
 * flow for products that need a weight label, checks validity, records the reading and reloads the
 * grid. Per-item clearing, whole-order clearing and finishing go through the same web service and
 * reload or close the form. Callers must set cod_ped, and optionally sit_ped, info_lote and
 * cod_lote, before showing the form, because Load fetches items right away.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CodeBar_wce.wscodebar;

namespace CodeBar_wce
{
    public partial class frmItensPedido : System.Windows.Forms.Form
    {
        /// <summary>
        /// Bound to the grid and handed to every Leitura so it can look up the scanned product;
        /// replaced on each reload.
        /// </summary>
        private System.Data.DataTable dtItens;
        /// <summary>
        /// Order code sent with every web service call on this form.
        /// </summary>
        public int cod_ped;
        /// <summary>
        /// Alternating-row helper for the grid; it is created again on every reload.
        /// </summary>
        private DataGridEvenOddHandler handler;
        /// <summary>
        /// When it equals "Conferido", double-click clearing of a single item is refused and only
        /// whole-order clearing remains.
        /// </summary>
        public string sit_ped;
        /// <summary>
        /// Product code kept between the first scan of a weight-captured product and the weight
        /// label scan that follows it; zero means nothing is pending.
        /// </summary>
        public int cod_prod_temp;
        /// <summary>
        /// Order item kept with cod_prod_temp for the same pending weight-label scan; zero means
        /// nothing is pending.
        /// </summary>
        public int item_ped_temp;
        /// <summary>
        /// Not used by this form's own logic; it is only passed on to frmPesqPedidos when the form
        /// closes.
        /// </summary>
        public string info_lote;
        public int cod_lote;
        /// <summary>
        /// Grid row to reselect after each reload; it keeps the last scanned product in view.
        /// </summary>
        public int index_prod_lido;

        public frmItensPedido()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The three key checks are separate ifs, so Escape closes the form and F1 runs the same
        /// confirmation and finish flow as the button.
        /// </summary>
        private void txtLeitura_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();            
            }

            //FECHAR PEDIDO
            if (e.KeyCode == Keys.F1)
            {
                btnFinalPed_Click(sender, e);
            }


            //Caso apertar ENTER
            if (e.KeyCode == Keys.Enter)
            {
                // Enter processes one scan: the raw box text, the order code and the current item
                // table go into a new Leitura.
                Leitura l ;
                l = new Leitura(txtLeitura.Text, cod_ped,
                    dtItens);

                //Verificar se o produto lido existe no pedido
                if (l.ValidarExistenciaPedido() == false)
                {
                    frmAlertas frmA = new frmAlertas();
                    frmA.SetMessage("Produto não encontrado no pedido de venda ! "+l.cod_prod.ToString()+"  "+l.MensagemErro);
                    frmA.ShowDialog();
                    frmA.Dispose();
                    txtLeitura.Text = "";
                    return;
                }

                // Stored before the weight-label branch returns, so the row is reselected on
                // whichever later scan reloads the grid.
                index_prod_lido = l.index_prod_lido; //Seta index do produto lido
            

                //Caso necessite etiqueta de peso
                if (l.scap_peso == "S")
                {
                    // When scap_peso is "S" nothing is recorded yet: product and item are kept,
                    // the box is cleared and the blinking label asks for the weight label scan.
                    cod_prod_temp = l.cod_prod;
                    item_ped_temp = l.ItemPedido;
                    txtLeitura.Text = "";
                    txtLeitura.Focus();
                    lblEtiqPeso.Visible = true;
                    return;
                }

                //Caso o código do produto na etiqueta de peso for falso
                //é setado o código para produto e item do pedido caso
                //o mesmo exista
                if (cod_prod_temp > 0 && item_ped_temp > 0
                    && int.Parse(l.CodeBar.Substring(1, 6)) == 0)
                {
                    // A second scan whose characters 1 to 6 parse to zero carries no product code,
                    // so the pending product and item are applied to it, for example a code with
                    // "000000" in those positions.
                    l.cod_prod = cod_prod_temp;
                    l.ItemPedido = item_ped_temp;
                }

                

                //Validar se produto pode ser carregado na venda
                if (l.ValidarValidade() == false)
                {
                    // An expired product also drops any pending weight-label state, so the next
                    // scan starts fresh.
                    frmAlertas frmA = new frmAlertas();
                    frmA.SetMessage("Produto vencido !");
                    frmA.ShowDialog();
                    frmA.Dispose();
                    txtLeitura.Text = "";
                    lblEtiqPeso.Visible = false;
                    cod_prod_temp = 0;
                    item_ped_temp = 0;
                    return;
                }
                

                // After the call, the pending state and the prompt are cleared whatever the result
                // was.
                string ret = l.SetCodeBarItemPedido();
                cod_prod_temp = 0;
                item_ped_temp = 0;
                lblEtiqPeso.Visible = false;

                if (ret.Length > 0)
                {
                    // Replies starting with "Método n" are errors; the "Método não executado -"
                    // prefix is removed before the text is shown.
                    if (ret.StartsWith("Método n", StringComparison.Ordinal))
                    {
                        frmAlertas frmA = new frmAlertas();
                        frmA.SetMessage(ret.Replace("Método não executado -", ""));
                        frmA.ShowDialog();
                        frmA.Dispose();
                        txtLeitura.Text = "";
                        return;
                    }
                    else
                    {   
                        // The literal reply "false" is shown as is; any other non-empty reply
                        // falls through to reload the grid, and an empty reply leaves the grid and
                        // box untouched.
                        if (ret == "false")
                        {
                            frmAlertas frmA = new frmAlertas();
                            frmA.SetMessage(ret);
                            frmA.ShowDialog();
                            frmA.Dispose();
                            txtLeitura.Text = "";
                            return;
                        }

                    }
                    

                    CarregaItensPedido();
                    txtLeitura.Text = "";
                }

            }

        }

        /// <summary>
        /// The grid is filled before the form is first shown, so cod_ped must already be set.
        /// </summary>
        private void frmItensPedido_Load(object sender, EventArgs e)
        {

            CarregaItensPedido();

            Config c = new Config();
        }

        private void CarregaItensPedido()
        {
            // Rebuilds column styles, fetches the order's items and rebinds them; it runs on load
            // and after every change to the order.
            WSCodeBar ws = new WSCodeBar();
            string retWS;
            ConfiguraLayoutGrid();
            Config c = new Config();
            ws.Url = c.URLWebService;

            // Only the first table of the returned DataSet is used, and retWS is not read here.
            dtItens = ws.GetItensPedido("", "", 1, cod_ped, out retWS).Tables[0];

            
            // The name must be "Itens" to match the MappingName of the table styles; otherwise the
            // grid falls back to its default columns.
            dtItens.TableName = "Itens";
            dtgItens.DataSource = dtItens;

            // Row 0 is the grid's default, so only later rows need setting.
            if (index_prod_lido > 0)
            {
                dtgItens.CurrentRowIndex = index_prod_lido;
            }

            // Width is reset to 240 after each rebind.
            dtgItens.Width = 240;
            

            txtLeitura.Focus();

            // Uses the application standard of alternating
            handler = new DataGridEvenOddHandler(dtgItens);
        }

        /// <summary>
        /// Chooses the column layout from the TipoExibicaoProdutos setting: "0" puts the
        /// description first with 50-pixel rows, and "1" puts the code first with 20-pixel rows.
        /// Any other value leaves no table style after Clear, so the grid shows default columns.
        /// </summary>
        private void ConfiguraLayoutGrid()
        {
             handler = new DataGridEvenOddHandler(dtgItens);
            // Needed because this runs on every reload; adding a second style with the same
            // "Itens" mapping name would be rejected by the collection.
            dtgItens.TableStyles.Clear();

            Config c = new Config();
            if (c.TipoExibicaoProdutos == "0")
            {
                //exibirá descrição na primeira linha
                dtgItens.PreferredRowHeight = 50;

                DataGridTableStyle ts1 = new DataGridTableStyle();

                ts1.MappingName = "Itens";

                // Add a textbox column style
                DataGridColumnStyle textCol = new DataGridTextBoxColumn();
                textCol.MappingName = "DESCRICAO";
                textCol.HeaderText = "Descrição";
                textCol.Width = 140;
                ts1.GridColumnStyles.Add(textCol);

                DataGridColumnStyle qtdPEcol = new DataGridTextBoxColumn();
                qtdPEcol.MappingName = "QTD_FORMATADA";
                qtdPEcol.HeaderText = "P.E";
                qtdPEcol.Width = 50;
                ts1.GridColumnStyles.Add(qtdPEcol);

                DataGridColumnStyle qtdcol = new DataGridTextBoxColumn();
                qtdcol.MappingName = "QTD";
                qtdcol.HeaderText = "Qtd";
                qtdcol.Width = 50;
                ts1.GridColumnStyles.Add(qtdcol);

                DataGridColumnStyle qtdConfcol = new DataGridTextBoxColumn();
                qtdConfcol.MappingName = "QTDCONF_FAT";
                qtdConfcol.HeaderText = "Qtd Conf.";
                qtdConfcol.Width = 60;
                ts1.GridColumnStyles.Add(qtdConfcol);

                DataGridColumnStyle codprodcol = new DataGridTextBoxColumn();
                codprodcol.MappingName = "COD_PROD";
                codprodcol.HeaderText = "Código";
                codprodcol.Width = 50;
                ts1.GridColumnStyles.Add(codprodcol);

                DataGridColumnStyle itempedcol = new DataGridTextBoxColumn();
                itempedcol.MappingName = "ITEM";
                itempedcol.HeaderText = "Item";
                itempedcol.Width = 30;
                ts1.GridColumnStyles.Add(itempedcol);

                DataGridColumnStyle percTolcol = new DataGridTextBoxColumn();
                percTolcol.MappingName = "PERC_TOLERANCIA_FC";
                percTolcol.HeaderText = "% Tolerância";
                percTolcol.Width = 80;
                ts1.GridColumnStyles.Add(percTolcol);

                DataGridColumnStyle procodbarcol = new DataGridTextBoxColumn();
                procodbarcol.MappingName = "PROCODBAR";
                procodbarcol.HeaderText = "Cód.Barras";
                procodbarcol.Width = 90;
                ts1.GridColumnStyles.Add(procodbarcol);

                DataGridColumnStyle procodbarPEcol = new DataGridTextBoxColumn();
                procodbarPEcol.MappingName = "PROCODBARPE";
                procodbarPEcol.HeaderText = "Cód.Barras PE";
                procodbarPEcol.Width = 90;
                ts1.GridColumnStyles.Add(procodbarPEcol);

                DataGridColumnStyle haveCapPesocol = new DataGridTextBoxColumn();
                haveCapPesocol.MappingName = "HAB_CAPPESO";
                haveCapPesocol.HeaderText = "Cap.Peso";
                haveCapPesocol.Width = 60;
                ts1.GridColumnStyles.Add(haveCapPesocol);

                dtgItens.TableStyles.Add(ts1);
            }

            // Same columns in a different order and with other widths; here QTDCONF_FAT also shows
            // blank instead of the default null text for null values.
            if (c.TipoExibicaoProdutos == "1")
            {
                //exibirá codigo, qtd e p.e na primeira linha
                dtgItens.PreferredRowHeight = 20;

                DataGridTableStyle ts1 = new DataGridTableStyle();

                ts1.MappingName = "Itens";

                // Add a textbox column style
                DataGridColumnStyle codprodcol = new DataGridTextBoxColumn();
                codprodcol.MappingName = "COD_PROD";
                codprodcol.HeaderText = "Código";
                codprodcol.Width = 50;
                ts1.GridColumnStyles.Add(codprodcol);

                DataGridColumnStyle qtdPEcol = new DataGridTextBoxColumn();
                qtdPEcol.MappingName = "QTD_FORMATADA";
                qtdPEcol.HeaderText = "P.E";
                qtdPEcol.Width = 60;
                ts1.GridColumnStyles.Add(qtdPEcol);

                DataGridColumnStyle qtdcol = new DataGridTextBoxColumn();
                qtdcol.MappingName = "QTD";
                qtdcol.HeaderText = "Qtd";
                qtdcol.Width = 60;
                ts1.GridColumnStyles.Add(qtdcol);

                DataGridColumnStyle qtdConfcol = new DataGridTextBoxColumn();
                qtdConfcol.MappingName = "QTDCONF_FAT";
                qtdConfcol.HeaderText = "Qtd Conf.";
                qtdConfcol.Width = 60;
                qtdConfcol.NullText = "";
                ts1.GridColumnStyles.Add(qtdConfcol);

                DataGridColumnStyle textCol = new DataGridTextBoxColumn();
                textCol.MappingName = "DESCRICAO";
                textCol.HeaderText = "Descrição";
                textCol.Width = 180;
                ts1.GridColumnStyles.Add(textCol);

                DataGridColumnStyle itempedcol = new DataGridTextBoxColumn();
                itempedcol.MappingName = "ITEM";
                itempedcol.HeaderText = "Item";
                itempedcol.Width = 30;
                ts1.GridColumnStyles.Add(itempedcol);

                DataGridColumnStyle percTolcol = new DataGridTextBoxColumn();
                percTolcol.MappingName = "PERC_TOLERANCIA_FC";
                percTolcol.HeaderText = "% Tolerância";
                percTolcol.Width = 80;
                ts1.GridColumnStyles.Add(percTolcol);

                DataGridColumnStyle procodbarcol = new DataGridTextBoxColumn();
                procodbarcol.MappingName = "PROCODBAR";
                procodbarcol.HeaderText = "Cód.Barras";
                procodbarcol.Width = 90;
                ts1.GridColumnStyles.Add(procodbarcol);

                DataGridColumnStyle procodbarPEcol = new DataGridTextBoxColumn();
                procodbarPEcol.MappingName = "PROCODBARPE";
                procodbarPEcol.HeaderText = "Cód.Barras PE";
                procodbarPEcol.Width = 90;
                ts1.GridColumnStyles.Add(procodbarPEcol);

                DataGridColumnStyle haveCapPesocol = new DataGridTextBoxColumn();
                haveCapPesocol.MappingName = "HAB_CAPPESO";
                haveCapPesocol.HeaderText = "Cap.Peso";
                haveCapPesocol.Width = 60;
                ts1.GridColumnStyles.Add(haveCapPesocol);

                dtgItens.TableStyles.Add(ts1);
            }
        }

        /// <summary>
        /// Runs on any close, whether from Escape, finishing or the window itself: it sends status
        /// "D" for the order, then opens frmPesqPedidos modally with the lot data and this order as
        /// cod_ped_pos.
        /// </summary>
        private void frmItensPedido_Closed(object sender, EventArgs e)
        { //Pedido fechado
            WSCodeBar ws = new WSCodeBar();
            Config c = new Config();
            ws.Url = c.URLWebService;

            ws.SetStatusPedido("", "", 1, cod_ped, "D");


            frmPesqPedidos f = new frmPesqPedidos();
            f.info_lote = info_lote;
            f.cod_lote = cod_lote;
            f.cod_ped_pos = cod_ped;
            f.ShowDialog();
        }

        /// <summary>
        /// Clears the check of the selected row after a Yes/No prompt, reading ITEM and DESCRICAO
        /// from the bound table at CurrentRowIndex.
        /// </summary>
        private void dtgItens_DoubleClick(object sender, EventArgs e)
        {
            string retMsg;
            string tit;
            MessageBoxButtons b;

            // Only orders whose sit_ped is not "Conferido" allow single-item clearing.
            if (sit_ped != "Conferido")
            {
                //Limpar item do pedido
                int item = int.Parse(((DataTable)dtgItens.DataSource).Rows[dtgItens.CurrentRowIndex]["ITEM"].ToString());
                int cod = int.Parse(((DataTable)dtgItens.DataSource).Rows[dtgItens.CurrentRowIndex]["COD_PROD"].ToString());
                string desc = ((DataTable)dtgItens.DataSource).Rows[dtgItens.CurrentRowIndex]["DESCRICAO"].ToString();
                retMsg = "Deseja limpar conferência do item: " + desc + " ?";
                tit = "Limpa Item";
                b = MessageBoxButtons.YesNo;

                DialogResult result1 = MessageBox.Show(retMsg, tit, b, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                if (result1 == DialogResult.Yes)
                {
                    WSCodeBar ws = new WSCodeBar();
                    Config c = new Config();
                    ws.Url = c.URLWebService;

                    // Removes the checks of this one item on the server, then reloads so the grid
                    // shows the new quantities.
                    ws.DelIndivItensPedido("", "", 1, cod_ped, item);
                    CarregaItensPedido();
                }
            }
            else
            {
                retMsg = "Pedido Conferido. Permitido apenas limpeza geral do pedido.";
                tit = "Aviso";
                b = MessageBoxButtons.OK;

                DialogResult result1 = MessageBox.Show(retMsg, tit, b, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// Clears the whole order's checks after confirmation; unlike double-click, it ignores
        /// sit_ped.
        /// </summary>
        private void btnLimpaPed_Click(object sender, EventArgs e)
        { //Limpar pedido


            string retMsg = "Deseja limpar conferência do pedido ?";
            string tit = "Limpa Pedido";
            MessageBoxButtons b = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(retMsg, tit, b, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                WSCodeBar ws = new WSCodeBar();
                Config c = new Config();
                ws.Url = c.URLWebService;
                ws.DelItensPedido("", "", 1, cod_ped);
                CarregaItensPedido();
            }
        }

        /// <summary>
        /// Sends status "C" after confirmation and closes the form unless the reply starts with
        /// "Método n". Closing then runs frmItensPedido_Closed, which sends status "D" afterwards.
        /// </summary>
        private void btnFinalPed_Click(object sender, EventArgs e)
        { //Finalizar pedido

            string retMsg = "Deseja finalizar conferência do pedido ?";
            string tit = "Fechar Pedido";
            MessageBoxButtons b = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(retMsg, tit, b, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                WSCodeBar ws = new WSCodeBar();
                Config c = new Config();
                ws.Url = c.URLWebService;
                string ret;

                ret = ws.SetStatusPedido("", "", 1, cod_ped, "C");

                if (ret.StartsWith("Método n", StringComparison.Ordinal))
                {
                    frmAlertas frmA = new frmAlertas();
                    frmA.SetMessage(ret);
                    frmA.ShowDialog();
                    return;
                }

                this.Close();
            }
        }

        /// <summary>
        /// Gives the grid the same Escape-to-close behaviour as the scan box.
        /// </summary>
        private void dtgItens_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// The timer runs every 500 ms for the form's whole life and swaps cyan and red, so the
        /// label blinks once per second whenever it is visible.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (lblEtiqPeso.BackColor == Color.Cyan)
            { lblEtiqPeso.BackColor = Color.Red; }
            else
            { lblEtiqPeso.BackColor = Color.Cyan; }
        }
    }
}
