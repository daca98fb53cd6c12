/*
 * Drives the sales-order conference: from the lot list to the order list to an order's items,
 * where barcodes and lot labels are read. Abre and DuploClique are the two ways a row is opened.
 * Alerta and Caixa steps answer the refusals and confirmations each action raises. The tests check
 * how readings add up, a blocked order, clearing an item, clearing and closing an order, and the
 * item grid layout under each TIPOEXIBICAOPRODUTOS value.
 */
using System.Windows.Forms;
using Xunit;

namespace CodeBar_wce.Tests
{
    public class ConferenciaPedidoTests : Tela
    {
        // Lot labels of lot 100: product 1001, 2.000 (or 20.000) each, valid until 2030 or expired in 2020.
        private const string Lote1001 = "11000000100001000100010010002000301231";
        private const string Lote1001Excesso = "11000000100001000200010010020000301231";
        private const string Lote1001Vencida = "11000000100001000300010010002000200101";

        /// <summary>
        /// The row is set first because Enter opens whatever row the grid's cursor is on.
        /// </summary>
        private static void Abre(Form f, string grade, int linha)
        {
            Campo<DataGrid>(f, grade).CurrentRowIndex = linha;
            Tecla(Campo<DataGrid>(f, grade), Keys.Enter);
        }

        [Fact]
        public void LeiturasDoPedidoSomamQtdConf()
        {
            Roda(() => new frmPesqLotes().ShowDialog(),
                ComDados<frmPesqLotes>("dtgLotes", f => Abre(f, "dtgLotes", 0)),
                ComDados<frmPesqPedidos>("dtgPesqPedidos", f => DuploClique(Campo<DataGrid>(f, "dtgPesqPedidos"))),
                ComDados<frmItensPedido>("dtgItens", f =>
                {
                    Le(f, "7891000100103");
                    Le(f, "17891000100100");
                    Le(f, Lote1001);
                    // The unit barcode counts 1 and the lot label 2, so the box barcode must count
                    // 1 for the sum to reach 4.
                    Assert.Equal(4m, QtdConf(f, "dtgItens", 1001));
                    Le(f, "7891000100301");
                    // Product 1003's unit barcode adds nothing and only shows lblEtiqPeso, asking
                    // for its weighed label.
                    Assert.True(Campo<Label>(f, "lblEtiqPeso").Visible);
                    Assert.Equal(0m, QtdConf(f, "dtgItens", 1003));
                    Le(f, "2001003012509");
                    Assert.Equal(1.25m, QtdConf(f, "dtgItens", 1003));
                    // The weighed label both adds 1.25 and hides the prompt again.
                    Assert.False(Campo<Label>(f, "lblEtiqPeso").Visible);
                    // This barcode is not in the order and is expected to raise the alert answered
                    // by the next step.
                    Le(f, "7891000100509");
                }),
                Alerta("Produto não encontrado no pedido de venda"),
                Em<frmItensPedido>(f => Le(f, Lote1001Vencida)),
                Alerta("Produto vencido !"),
                Em<frmItensPedido>(f => Le(f, Lote1001Excesso)),
                Alerta("Quantidade conferida passa"),
                Em<frmItensPedido>(f =>
                {
                    // The three refused readings left product 1001 at 4.
                    Assert.Equal(4m, QtdConf(f, "dtgItens", 1001));
                    Tecla(Campo<TextBox>(f, "txtLeitura"), Keys.Escape);
                }),
                ComDados<frmPesqPedidos>("dtgPesqPedidos", f =>
                {
                    // The order list keeps the cursor on row 0. The status stays "Aberto" because
                    // the order was left without being closed.
                    Assert.Equal(0, Campo<DataGrid>(f, "dtgPesqPedidos").CurrentRowIndex);
                    Assert.Equal("Aberto", Tabela(f, "dtgPesqPedidos").Rows[0]["DESCRICAO_STATUS_PED"]);
                    Tecla(Campo<DataGrid>(f, "dtgPesqPedidos"), Keys.Escape);
                }),
                ComDados<frmPesqLotes>("dtgLotes", f => Tecla(Campo<DataGrid>(f, "dtgLotes"), Keys.Escape)));
        }

        [Fact]
        public void PedidoBloqueadoNaoAbre()
        {
            // Blocks order 5002 through the service before the list loads. Opening row 1 must then
            // raise the blocked alert instead of showing the items.
            Servico().SetStatusPedido("", "", 1, 5002, "B");
            frmPesqPedidos pedidos = new frmPesqPedidos();
            pedidos.cod_lote = 100;
            Roda(() => pedidos.ShowDialog(),
                ComDados<frmPesqPedidos>("dtgPesqPedidos", f => Abre(f, "dtgPesqPedidos", 1)),
                Alerta("Pedido de venda bloqueado"),
                Em<frmPesqPedidos>(f => f.Close()));
        }

        [Fact]
        public void LimparEFecharPedido()
        {
            frmPesqPedidos pedidos = new frmPesqPedidos();
            pedidos.cod_lote = 100;
            Roda(() => pedidos.ShowDialog(),
                ComDados<frmPesqPedidos>("dtgPesqPedidos", f => Abre(f, "dtgPesqPedidos", 1)),
                ComDados<frmItensPedido>("dtgItens", f => Tecla(Campo<TextBox>(f, "txtLeitura"), Keys.F1)),
                Caixa("Fechar Pedido", DialogResult.Yes),
                Alerta("não foi conferido"),
                Em<frmItensPedido>(f =>
                {
                    Le(f, "7891000100103");
                    Campo<DataGrid>(f, "dtgItens").CurrentRowIndex = 0;
                    // A double click on an item row asks to clear that item; Yes sets product 1001
                    // back to 0.
                    DuploClique(Campo<DataGrid>(f, "dtgItens"));
                }),
                Caixa("Limpa Item", DialogResult.Yes),
                Em<frmItensPedido>(f =>
                {
                    Assert.Equal(0m, QtdConf(f, "dtgItens", 1001));
                    Le(f, "7891000100103");
                    Le(f, "7891000100400");
                    // btnLimpaPed clears the whole order once confirmed. The check after shows
                    // product 1004 at 0 again.
                    Campo<Button>(f, "btnLimpaPed").PerformClick();
                }),
                Caixa("Limpa Pedido", DialogResult.Yes),
                Em<frmItensPedido>(f =>
                {
                    Assert.Equal(0m, QtdConf(f, "dtgItens", 1004));
                    Le(f, "11000000100002000100010010005000301231");
                    Le(f, "11000000100002000200010040012000301231");
                    // Closing is confirmed after the two lot labels. The list reopens with row 1
                    // still selected and marked "Conferido".
                    Campo<Button>(f, "btnFinalPed").PerformClick();
                }),
                Caixa("Fechar Pedido", DialogResult.Yes),
                ComDados<frmPesqPedidos>("dtgPesqPedidos", f =>
                {
                    Assert.Equal(1, Campo<DataGrid>(f, "dtgPesqPedidos").CurrentRowIndex);
                    Assert.Equal("Conferido", Tabela(f, "dtgPesqPedidos").Rows[1]["DESCRICAO_STATUS_PED"]);
                    DuploClique(Campo<DataGrid>(f, "dtgPesqPedidos"));
                }),
                ComDados<frmItensPedido>("dtgItens", f => DuploClique(Campo<DataGrid>(f, "dtgItens"))),
                Caixa("Aviso", DialogResult.OK),
                Em<frmItensPedido>(f => f.Close()),
                ComDados<frmPesqPedidos>("dtgPesqPedidos", f => f.Close()));
            string erro;
            // Reads the status back from the service itself, so the test checks what was stored,
            // not only what the grid shows.
            Assert.Equal("Conferido", Servico().GetPedidosPorLote("", "", 1, 100, out erro).Tables[0].Rows[1]["DESCRICAO_STATUS_PED"]);
        }

        [Theory]
        [InlineData("0", "DESCRICAO")]
        [InlineData("1", "COD_PROD")]
        public void LayoutDaGradeDeItens(string tipo, string primeiraColuna)
        {
            // The setting is written before the form is created. The finally block restores "0" so
            // later tests see the default layout.
            Configura("TIPOEXIBICAOPRODUTOS", tipo);
            try
            {
                frmItensPedido itens = new frmItensPedido();
                itens.cod_ped = 5001;
                Roda(() => itens.ShowDialog(),
                    ComDados<frmItensPedido>("dtgItens", f =>
                    {
                        DataGridTableStyle estilo = Campo<DataGrid>(f, "dtgItens").TableStyles["Itens"];
                        // Setting "0" puts DESCRICAO first and "1" puts COD_PROD first; either way
                        // the grid has 10 columns.
                        Assert.Equal(primeiraColuna, estilo.GridColumnStyles[0].MappingName);
                        Assert.Equal(10, estilo.GridColumnStyles.Count);
                        f.Close();
                    }),
                    ComDados<frmPesqPedidos>("dtgPesqPedidos", f => f.Close()));
            }
            finally
            {
                Configura("TIPOEXIBICAOPRODUTOS", "0");
            }
        }
    }
}
