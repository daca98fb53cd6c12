/*
 * Drives the lot conference screens through the Tela helpers. Each test starts a modal form with
 * Roda and lists the steps in order: each step acts on a screen, or answers an alert or message
 * box, as it comes up. The first test goes from the lot list into a lot's items. It checks the
 * sector combo, how readings add to the conferred quantity and which readings are refused, then
 * clears an item and backs out. The other tests cover marking the selected lot as conferred, a lot
 * that no longer exists, an empty lot list, a lot without orders and a stopped service.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace CodeBar_wce.Tests
{
    public class ConferenciaLoteTests : Tela
    {
        [Fact]
        public void LeiturasDoLotePorSetor()
        {
            frmPesqLotes lotes = new frmPesqLotes();
            // With TipoConf at 1 the double click is expected to open frmItensLote.
            // ConferenciaPedidoTests leaves it unset and expects frmPesqPedidos at the same point.
            lotes.TipoConf = 1;
            Roda(() => lotes.ShowDialog(),
                ComDados<frmPesqLotes>("dtgLotes", f => DuploClique(Campo<DataGrid>(f, "dtgLotes"))),
                ComDados<frmItensLote>("dtgMercCarregItens", f =>
                {
                    Assert.Equal("Lote : 100 - CAMPINAS E REGIÃO - Veic.: ABC-1234", Campo<Label>(f, "lblLote").Text);
                    ComboBox setores = Campo<ComboBox>(f, "cbbTipoSetorEstoque");
                    Assert.Equal(2, setores.Items.Count);
                    // The combo offers two sectors and starts on sector 12. Choosing index 1 below
                    // switches to sector 15.
                    Assert.Equal(12, f.TipoSetor);
                    Assert.Equal(2, Tabela(f, "dtgMercCarregItens").Rows.Count);
                    Le(f, "7891000100103");
                    Le(f, "11000000100001000100010010002000301231");
                    // Both readings are of product 1001: the unit barcode counts 1 and the lot
                    // label 2, so the sum is 3.
                    Assert.Equal(3m, QtdConf(f, "dtgMercCarregItens", 1001));
                    setores.SelectedIndex = 1;
                    Assert.Equal(15, f.TipoSetor);
                    // Text typed over the entry keeps the sector until it is a "code-name" again.
                    setores.Text = "1";
                    Assert.Equal(15, f.TipoSetor);
                    Le(f, "2001003012509");
                    // The weighed label adds 1.25 of product 1003 while sector 15 is still in
                    // force.
                    Assert.Equal(1.25m, QtdConf(f, "dtgMercCarregItens", 1003));
                    // The same unit barcode accepted under sector 12 is now expected to raise the
                    // "not found in the lot" alert answered by the next step.
                    Le(f, "7891000100103");
                }),
                Alerta("Produto não encontrado no lote"),
                Em<frmItensLote>(f => Le(f, "11000000100001000100010030001000200101")),
                Alerta("Produto vencido !"),
                Em<frmItensLote>(f => Le(f, "11000000100001000100010040020000301231")),
                Alerta("Quantidade conferida passa"),
                Em<frmItensLote>(f =>
                {
                    // Row 0 is the line cleared. The check after the Yes answer shows it is
                    // product 1003's line.
                    Campo<DataGrid>(f, "dtgMercCarregItens").CurrentRowIndex = 0;
                    Campo<Button>(f, "btnLimpaItem").PerformClick();
                }),
                Caixa("Limpa Item", DialogResult.Yes),
                Em<frmItensLote>(f =>
                {
                    Assert.Equal(0m, QtdConf(f, "dtgMercCarregItens", 1003));
                    // Escape in the reading box leaves the items and returns to the lot list,
                    // which the last step closes.
                    Tecla(Campo<TextBox>(f, "txtLeitura"), Keys.Escape);
                }),
                ComDados<frmPesqLotes>("dtgLotes", f => f.Close()));
        }

        [Fact]
        public void ConfereLoteMarcaOLoteSelecionado()
        {
            Roda(() => new frmPesqLotes().ShowDialog(),
                ComDados<frmPesqLotes>("dtgLotes", f =>
                {
                    Campo<DataGrid>(f, "dtgLotes").CurrentRowIndex = 1;
                    Campo<Button>(f, "btnConfLote").PerformClick();
                    // Only the selected row 1 turns "Conferido"; row 0 stays "Aberto".
                    Assert.Equal("Aberto", Tabela(f, "dtgLotes").Rows[0]["STATUS_LOTE"]);
                    Assert.Equal("Conferido", Tabela(f, "dtgLotes").Rows[1]["STATUS_LOTE"]);
                    // The lot was closed elsewhere between the listing and the click.
                    Tabela(f, "dtgLotes").Rows[Campo<DataGrid>(f, "dtgLotes").CurrentRowIndex]["COD_LOTE"] = 999;
                    // The second click sends a lot code the service does not know, which must end
                    // in the alert naming 999.
                    Campo<Button>(f, "btnConfLote").PerformClick();
                }),
                Alerta("Lote 999 não encontrado"),
                Em<frmPesqLotes>(f => f.Close()));
        }

        [Fact]
        public void SemLotesEnterEConfereLoteNadaFazem()
        {
            // With the LOTE table emptied, the grid binds to an empty table. If Enter or the
            // button opened any screen or alert, no step would be left to answer it, and Roda
            // would time out.
            DadosDoServico().Tables["LOTE"].Rows.Clear();
            Roda(() => new frmPesqLotes().ShowDialog(),
                ComDados<frmPesqLotes>("dtgLotes", f =>
                {
                    Tecla(Campo<DataGrid>(f, "dtgLotes"), Keys.Enter);
                    Campo<Button>(f, "btnConfLote").PerformClick();
                    f.Close();
                }));
        }

        [Fact]
        public void LoteSemPedidosAbreListasVazias()
        {
            // Removes lot 100's orders from the service data before either screen loads, so both
            // lists come up empty.
            foreach (DataRow pedido in DadosDoServico().Tables["PEDIDO"].Select("COD_LOTE = '100'"))
            {
                pedido.Delete();
            }
            frmPesqPedidos pedidos = new frmPesqPedidos();
            pedidos.cod_lote = 100;
            frmItensLote itens = new frmItensLote();
            itens.cod_lote = 100;
            // Both screens run on the same UI thread, the second only after the first has closed.
            Roda(() => { pedidos.ShowDialog(); itens.ShowDialog(); },
                ComDados<frmPesqPedidos>("dtgPesqPedidos", f =>
                {
                    Tecla(Campo<DataGrid>(f, "dtgPesqPedidos"), Keys.Enter);
                    f.Close();
                }),
                ComDados<frmItensLote>("dtgMercCarregItens", f =>
                {
                    Assert.Equal(0, Tabela(f, "dtgMercCarregItens").Rows.Count);
                    Campo<Button>(f, "btnLimpaItem").PerformClick();
                    f.Close();
                }));
        }

        [Fact]
        public void ServicoForaDoArAvisaEFechaALista()
        {
            // With the service stopped, the only step answers the load error. No step closes the
            // list, so the list must close on its own or Roda times out.
            ParaServico();
            Roda(() => new frmPesqLotes().ShowDialog(),
                Alerta("Erro ao carregar o lotes em aberto."));
        }
    }
}
