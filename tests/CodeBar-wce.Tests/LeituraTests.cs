/*
 * Tests Leitura on its own, without screens. Each reading is built from a code, a zero and the
 * small item table from Itens. The tests check how each kind of code is split into fields and
 * quantity, how it is matched to the order's items, and when a label counts as expired.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using Xunit;

namespace CodeBar_wce.Tests
{
    public class LeituraTests
    {
        /// <summary>
        /// Product 1001 has a unit barcode and a box barcode; product 1003 has only a unit barcode
        /// and HAB_CAPPESO "S".
        /// </summary>
        private static DataTable Itens()
        {
            DataTable dt = new DataTable("Itens");
            dt.Columns.Add("ITEM", typeof(int));
            dt.Columns.Add("COD_PROD", typeof(int));
            dt.Columns.Add("PROCODBAR", typeof(string));
            dt.Columns.Add("PROCODBARPE", typeof(string));
            dt.Columns.Add("HAB_CAPPESO", typeof(string));
            dt.Rows.Add(1, 1001, "7891000100103", "17891000100100", "N");
            dt.Rows.Add(2, 1003, "7891000100301", "", "S");
            return dt;
        }

        [Fact]
        public void DecompoeEtiquetaLoteEEtiquetaPesada()
        {
            Leitura lote = new Leitura("12000000100003000400010010012500301231", 0, Itens());
            // The lot label yields company 1, branch 2, lot 100, item 3, sequence 4 and product
            // 1001, besides the quantity and date below.
            Assert.Equal(new[] { 1, 2, 100, 3, 4, 1001 }, new[] { lote.cod_emp, lote.cod_fil, lote.cod_lote, lote.item, lote.seq, lote.cod_prod });
            Assert.Equal(12.5m, lote.qtd);
            Assert.Equal(new DateTime(2030, 12, 31), lote.d_validade);

            Leitura pesada = new Leitura("2001003052509", 0, Itens());
            Assert.Equal(1003, pesada.cod_prod);
            Assert.Equal(5.25m, pesada.qtd);

            Leitura unidade = new Leitura("7891000100103", 0, Itens());
            Assert.Equal(1m, unidade.qtd);
            Assert.Null(unidade.CodigoErro);

            // A code that cannot be split sets CodigoErro rather than throwing.
            Leitura invalida = new Leitura("X891000100103", 0, Itens());
            Assert.Equal("001-Decompoe Codigo", invalida.CodigoErro);

            // A terminal set to Brazilian Portuguese, where "." groups thousands.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            // The culture is put back in finally so later tests on this thread do not parse under
            // pt-BR.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                // The same labels must give 12.5 and 5.25 under pt-BR, not values read with "." as
                // a group separator.
                Assert.Equal(12.5m, new Leitura("12000000100003000400010010012500301231", 0, Itens()).qtd);
                Assert.Equal(5.25m, new Leitura("2001003052509", 0, Itens()).qtd);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        [Fact]
        public void ValidarExistenciaPedidoPorTipoDeEtiqueta()
        {
            Leitura lote = new Leitura("11000000100001000100010030001000301231", 0, Itens());
            Assert.True(lote.ValidarExistenciaPedido());
            // The match is the table's second row: ItemPedido takes its ITEM value 2, and
            // index_prod_lido takes its zero-based row index 1.
            Assert.Equal(2, lote.ItemPedido);
            Assert.Equal(1, lote.index_prod_lido);
            Assert.False(new Leitura("11000000100001000100010050001000301231", 0, Itens()).ValidarExistenciaPedido());

            Leitura pesada = new Leitura("2001003012509", 0, Itens());
            Assert.True(pesada.ValidarExistenciaPedido());
            Assert.Equal(2, pesada.ItemPedido);
            Leitura pesadaFora = new Leitura("2001005012509", 0, Itens());
            Assert.False(pesadaFora.ValidarExistenciaPedido());
            // A weighed label for a product outside the table fails and records this error code.
            Assert.Equal("002-ValidarExistenciaPedido", pesadaFora.CodigoErro);

            Leitura caixa = new Leitura("17891000100100", 0, Itens());
            Assert.True(caixa.ValidarExistenciaPedido());
            // The box barcode is found through PROCODBARPE and resolves to product 1001, with
            // scap_peso left empty.
            Assert.Equal(1001, caixa.cod_prod);
            Assert.Equal("", caixa.scap_peso);
            Leitura peso = new Leitura("7891000100301", 0, Itens());
            Assert.True(peso.ValidarExistenciaPedido());
            // Product 1003's unit barcode carries the "S" of its HAB_CAPPESO.
            Assert.Equal("S", peso.scap_peso);
            Assert.False(new Leitura("7891000100509", 0, Itens()).ValidarExistenciaPedido());
        }

        [Fact]
        public void ValidarValidadeRecusaEtiquetaVencida()
        {
            // The label dated in 2020 is refused; the one valid until 2030 is accepted.
            Assert.False(new Leitura("11000000100001000100010010001000200101", 0, Itens()).ValidarValidade());
            Assert.True(new Leitura("11000000100001000100010010001000301231", 0, Itens()).ValidarValidade());
        }
    }
}
