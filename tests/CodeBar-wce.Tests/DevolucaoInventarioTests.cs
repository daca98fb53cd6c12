/*
 * Drives the return and inventory screens, where each accepted lot label becomes a row of the
 * dtgInventario grid and each refused reading ends in an alert. The return test opens frmDevItens
 * twice from frmDevolucao, once per button, and checks the title each button gives it.
 */
using System.Windows.Forms;
using Xunit;

namespace CodeBar_wce.Tests
{
    public class DevolucaoInventarioTests : Tela
    {
        private const string Lote1001 = "11000000100001000100010010002000301231";

        [Fact]
        public void DevolucaoListaCadaEtiquetaAceita()
        {
            Roda(() => new frmDevolucao().ShowDialog(),
                Em<frmDevolucao>(f => Campo<Button>(f, "btnDevNaoReap").PerformClick()),
                ComDados<frmDevItens>("dtgInventario", f =>
                {
                    Assert.Equal("Devolução de Itens NÃO Reaproveitáveis", f.Text);
                    Le(f, Lote1001);
                    // An accepted label adds a row holding the product code as text and the label
                    // as read.
                    Assert.Equal("1001", Tabela(f, "dtgInventario").Rows[0]["COD_PROD"]);
                    Assert.Equal(Lote1001, Tabela(f, "dtgInventario").Rows[0]["COD_ETIQUETA"]);
                    Le(f, "11000000100001000200019990001000301231");
                }),
                Alerta("Produto da etiqueta 11000000100001000200019990001000301231 não encontrado"),
                Em<frmDevItens>(f =>
                {
                    // The refused label of an unknown product added no row.
                    Assert.Equal(1, Tabela(f, "dtgInventario").Rows.Count);
                    Tecla(Campo<TextBox>(f, "txtLeitura"), Keys.Escape);
                }),
                Em<frmDevolucao>(f => Campo<Button>(f, "btnTransfItem").PerformClick()),
                ComDados<frmDevItens>("dtgInventario", f =>
                {
                    Assert.Equal("Transformação de ITEM", f.Text);
                    Tecla(Campo<DataGrid>(f, "dtgInventario"), Keys.Escape);
                }),
                Em<frmDevolucao>(f => Tecla(Campo<Button>(f, "btnTransfItem"), Keys.Escape)));
        }

        [Fact]
        public void InventarioListaLeiturasValidas()
        {
            Roda(() => new frmInventario().ShowDialog(),
                ComDados<frmInventario>("dtgInventario", f =>
                {
                    Le(f, Lote1001);
                    Assert.Equal("1001", Tabela(f, "dtgInventario").Rows[0]["COD_PROD"]);
                    // An expired label is refused, and the unit barcode after it ends in an alert
                    // naming product 0. Only the first label stays listed.
                    Le(f, "11000000100001000300010010002000200101");
                }),
                Alerta("Produto vencido !"),
                Em<frmInventario>(f => Le(f, "7891000100103")),
                Alerta("Produto 0 não encontrado"),
                Em<frmInventario>(f =>
                {
                    Assert.Equal(1, Tabela(f, "dtgInventario").Rows.Count);
                    f.Close();
                }));
        }
    }
}
