// Stand-in for the company's WSCodeBar web service, which cannot be had here: the rules of the
// methods that CodeBar-wce calls, computed from WSCodeBar-dados.xml and the requests, with the
// state held in memory while it runs. Each public method is a SOAP operation of the same name;
// its parameters are read from the request by name.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WSCodeBarStub
{
    public class Servico
    {
        private const string Recusa = "Método não executado - ";
        private DataSet dados = new DataSet();
        private Dictionary<string, decimal> confLote = new Dictionary<string, decimal>();
        private Dictionary<int, decimal> inventario = new Dictionary<int, decimal>();
        private List<string> leituras = new List<string>();

        public Servico(string arquivoDados)
        {
            dados.ReadXml(arquivoDados);
            NovaColuna("LOTE", "STATUS_LOTE", typeof(string), "Aberto");
            NovaColuna("PEDIDO", "BLOQUEADO", typeof(bool), false);
            NovaColuna("PEDIDO", "CONFERIDO", typeof(bool), false);
            NovaColuna("ITEM_PEDIDO", "QTDCONF_FAT", typeof(decimal), 0m);
        }

        private void NovaColuna(string tabela, string nome, Type tipo, object inicial)
        {
            DataColumn coluna = new DataColumn(nome, tipo);
            coluna.DefaultValue = inicial;
            dados.Tables[tabela].Columns.Add(coluna);
        }

        private DataRow[] Linhas(string tabela, string coluna, object valor)
        {
            return dados.Tables[tabela].Select(coluna + " = '" + valor + "'");
        }

        private DataRow Produto(int cod_prod)
        {
            DataRow[] produtos = Linhas("PRODUTO", "COD_PROD", cod_prod);
            return produtos.Length > 0 ? produtos[0] : null;
        }

        private static decimal Numero(object valor)
        {
            return decimal.Parse(valor.ToString(), CultureInfo.InvariantCulture);
        }

        private static DataSet Resultado(DataTable tabela)
        {
            DataSet ds = new DataSet("Resultado");
            ds.Tables.Add(tabela);
            return ds;
        }

        private static DataTable TabelaItens()
        {
            DataTable tabela = new DataTable("Itens");
            tabela.Columns.Add("ITEM", typeof(int));
            tabela.Columns.Add("COD_PROD", typeof(int));
            tabela.Columns.Add("DESCRICAO", typeof(string));
            tabela.Columns.Add("QTD", typeof(decimal));
            tabela.Columns.Add("QTD_FORMATADA", typeof(string));
            tabela.Columns.Add("QTDCONF_FAT", typeof(decimal));
            tabela.Columns.Add("PERC_TOLERANCIA_FC", typeof(decimal));
            tabela.Columns.Add("PROCODBAR", typeof(string));
            tabela.Columns.Add("PROCODBARPE", typeof(string));
            tabela.Columns.Add("HAB_CAPPESO", typeof(string));
            return tabela;
        }

        private static void AdicionaItem(DataTable tabela, int item, DataRow produto, decimal qtd, decimal qtdConf)
        {
            tabela.Rows.Add(item, int.Parse(produto["COD_PROD"].ToString()), produto["DESCRICAO"], qtd, produto["QTD_FORMATADA"],
                qtdConf, Numero(produto["PERC_TOLERANCIA_FC"]), produto["PROCODBAR"], produto["PROCODBARPE"], produto["HAB_CAPPESO"]);
        }

        /// <summary>
        /// A reading is refused when the checked quantity would pass QTD plus the product's
        /// tolerance; null means it fits.
        /// </summary>
        private static string PassaTolerancia(DataRow produto, decimal qtd, decimal qtdConf, decimal qtdLida)
        {
            decimal limite = qtd * (1 + Numero(produto["PERC_TOLERANCIA_FC"]) / 100);
            if (qtdConf + qtdLida > limite)
            {
                return Recusa + "Quantidade conferida passa a quantidade a carregar do produto " + produto["COD_PROD"] + ".";
            }
            return null;
        }

        public DataSet GetLotesAberto()
        {
            DataTable tabela = new DataTable("Lotes");
            tabela.Columns.Add("COD_LOTE", typeof(int));
            tabela.Columns.Add("ITNDES", typeof(string));
            tabela.Columns.Add("QTD_PEDIDOS", typeof(int));
            tabela.Columns.Add("STATUS_LOTE", typeof(string));
            tabela.Columns.Add("VEICULO", typeof(string));
            foreach (DataRow lote in dados.Tables["LOTE"].Rows)
            {
                tabela.Rows.Add(int.Parse(lote["COD_LOTE"].ToString()), lote["ITNDES"],
                    Linhas("PEDIDO", "COD_LOTE", lote["COD_LOTE"]).Length, lote["STATUS_LOTE"], lote["VEICULO"]);
            }
            return Resultado(tabela);
        }

        public string SetStatusLote(int cod_lote, string status)
        {
            DataRow[] lotes = Linhas("LOTE", "COD_LOTE", cod_lote);
            if (lotes.Length == 0)
            {
                return Recusa + "Lote " + cod_lote + " não encontrado.";
            }
            lotes[0]["STATUS_LOTE"] = status == "S" ? "Conferido" : "Aberto";
            return "true";
        }

        public DataSet GetPedidosPorLote(int cod_lote)
        {
            DataTable tabela = new DataTable("Pedidos");
            tabela.Columns.Add("COD_PED", typeof(int));
            tabela.Columns.Add("RAZAO_SOCIAL", typeof(string));
            tabela.Columns.Add("QTD_ITENS", typeof(int));
            tabela.Columns.Add("DESCRICAO_STATUS_PED", typeof(string));
            foreach (DataRow pedido in Linhas("PEDIDO", "COD_LOTE", cod_lote))
            {
                string situacao = (bool)pedido["BLOQUEADO"] ? "Em conferência" : (bool)pedido["CONFERIDO"] ? "Conferido" : "Aberto";
                tabela.Rows.Add(int.Parse(pedido["COD_PED"].ToString()), pedido["RAZAO_SOCIAL"],
                    Linhas("ITEM_PEDIDO", "COD_PED", pedido["COD_PED"]).Length, situacao);
            }
            return Resultado(tabela);
        }

        public string SetStatusPedido(int cod_ped, string status)
        {
            DataRow[] pedidos = Linhas("PEDIDO", "COD_PED", cod_ped);
            if (pedidos.Length == 0)
            {
                return Recusa + "Pedido " + cod_ped + " não encontrado.";
            }
            DataRow pedido = pedidos[0];
            if (status == "B")
            {
                if ((bool)pedido["BLOQUEADO"])
                {
                    return Recusa + "Pedido " + cod_ped + " já está em conferência.";
                }
                pedido["BLOQUEADO"] = true;
            }
            else if (status == "D")
            {
                pedido["BLOQUEADO"] = false;
            }
            else if (status == "C")
            {
                foreach (DataRow item in Linhas("ITEM_PEDIDO", "COD_PED", cod_ped))
                {
                    decimal minimo = Numero(item["QTD"]) * (1 - Numero(Produto(int.Parse(item["COD_PROD"].ToString()))["PERC_TOLERANCIA_FC"]) / 100);
                    if ((decimal)item["QTDCONF_FAT"] < minimo)
                    {
                        return Recusa + "Item " + item["ITEM"] + " do pedido não foi conferido.";
                    }
                }
                pedido["CONFERIDO"] = true;
            }
            else
            {
                return Recusa + "Status " + status + " inválido.";
            }
            return "true";
        }

        public DataSet GetItensPedido(int cod_ped)
        {
            DataTable tabela = TabelaItens();
            foreach (DataRow item in Linhas("ITEM_PEDIDO", "COD_PED", cod_ped))
            {
                AdicionaItem(tabela, int.Parse(item["ITEM"].ToString()), Produto(int.Parse(item["COD_PROD"].ToString())),
                    Numero(item["QTD"]), (decimal)item["QTDCONF_FAT"]);
            }
            return Resultado(tabela);
        }

        public string SetItensPedido(int cod_ped, int item, int cod_prod, decimal qtd, string codebar, string usuario_leitura)
        {
            DataRow[] itens = dados.Tables["ITEM_PEDIDO"].Select("COD_PED = '" + cod_ped + "' AND ITEM = '" + item + "' AND COD_PROD = '" + cod_prod + "'");
            if (itens.Length == 0)
            {
                return Recusa + "Produto " + cod_prod + " não pertence ao item " + item + " do pedido " + cod_ped + ".";
            }
            string recusa = PassaTolerancia(Produto(cod_prod), Numero(itens[0]["QTD"]), (decimal)itens[0]["QTDCONF_FAT"], qtd);
            if (recusa != null)
            {
                return recusa;
            }
            itens[0]["QTDCONF_FAT"] = (decimal)itens[0]["QTDCONF_FAT"] + qtd;
            leituras.Add(codebar + ";" + usuario_leitura);
            return "true";
        }

        public string DelIndivItensPedido(int cod_ped, int item)
        {
            foreach (DataRow linha in dados.Tables["ITEM_PEDIDO"].Select("COD_PED = '" + cod_ped + "' AND ITEM = '" + item + "'"))
            {
                linha["QTDCONF_FAT"] = 0m;
            }
            return "true";
        }

        public string DelItensPedido(int cod_ped)
        {
            foreach (DataRow linha in Linhas("ITEM_PEDIDO", "COD_PED", cod_ped))
            {
                linha["QTDCONF_FAT"] = 0m;
            }
            foreach (DataRow pedido in Linhas("PEDIDO", "COD_PED", cod_ped))
            {
                pedido["CONFERIDO"] = false;
            }
            return "true";
        }

        /// <summary>
        /// The lot's products, in the order they first appear in its orders, each with the quantity
        /// summed over those orders.
        /// </summary>
        private Dictionary<int, decimal> ProdutosDoLote(int cod_lote)
        {
            Dictionary<int, decimal> produtos = new Dictionary<int, decimal>();
            foreach (DataRow pedido in Linhas("PEDIDO", "COD_LOTE", cod_lote))
            {
                foreach (DataRow item in Linhas("ITEM_PEDIDO", "COD_PED", pedido["COD_PED"]))
                {
                    int cod_prod = int.Parse(item["COD_PROD"].ToString());
                    decimal soma;
                    produtos.TryGetValue(cod_prod, out soma);
                    produtos[cod_prod] = soma + Numero(item["QTD"]);
                }
            }
            return produtos;
        }

        private decimal QtdConfLote(int cod_lote, int cod_prod)
        {
            decimal qtdConf;
            confLote.TryGetValue(cod_lote + "-" + cod_prod, out qtdConf);
            return qtdConf;
        }

        public DataSet GetTipoSetorEstoque(int cod_lote)
        {
            DataTable tabela = new DataTable("Setores");
            tabela.Columns.Add("COMBO", typeof(string));
            foreach (DataRow setor in dados.Tables["SETOR"].Rows)
            {
                foreach (int cod_prod in ProdutosDoLote(cod_lote).Keys)
                {
                    if (Produto(cod_prod)["COD_SETOR"].ToString() == setor["COD_SETOR"].ToString())
                    {
                        tabela.Rows.Add(setor["COD_SETOR"] + "-" + setor["NOME"]);
                        break;
                    }
                }
            }
            return Resultado(tabela);
        }

        public DataSet GetItensLoteMercCarreg(int cod_lote, int cod_setor)
        {
            DataTable tabela = TabelaItens();
            foreach (KeyValuePair<int, decimal> par in ProdutosDoLote(cod_lote))
            {
                DataRow produto = Produto(par.Key);
                if (produto["COD_SETOR"].ToString() == cod_setor.ToString())
                {
                    AdicionaItem(tabela, tabela.Rows.Count + 1, produto, par.Value, QtdConfLote(cod_lote, par.Key));
                }
            }
            return Resultado(tabela);
        }

        public string SetItensLote(int cod_lote, int cod_prod, decimal qtd, string codebar, string usuario_leitura)
        {
            decimal qtdLote;
            if (!ProdutosDoLote(cod_lote).TryGetValue(cod_prod, out qtdLote))
            {
                return Recusa + "Produto " + cod_prod + " não pertence ao lote " + cod_lote + ".";
            }
            string recusa = PassaTolerancia(Produto(cod_prod), qtdLote, QtdConfLote(cod_lote, cod_prod), qtd);
            if (recusa != null)
            {
                return recusa;
            }
            confLote[cod_lote + "-" + cod_prod] = QtdConfLote(cod_lote, cod_prod) + qtd;
            leituras.Add(codebar + ";" + usuario_leitura);
            return "true";
        }

        public string DelItemLote(int cod_lote, int cod_prod)
        {
            confLote.Remove(cod_lote + "-" + cod_prod);
            return "true";
        }

        public string SetItemDevol(string codebar, string tipo)
        {
            int cod_prod;
            if (codebar.Length != 38 || !int.TryParse(codebar.Substring(18, 7), out cod_prod) || Produto(cod_prod) == null)
            {
                return Recusa + "Produto da etiqueta " + codebar + " não encontrado.";
            }
            leituras.Add(codebar + ";" + tipo);
            return "true";
        }

        public string SetItemInventario(int cod_prod, string codebar, decimal qtd)
        {
            if (Produto(cod_prod) == null)
            {
                return Recusa + "Produto " + cod_prod + " não encontrado.";
            }
            decimal contado;
            inventario.TryGetValue(cod_prod, out contado);
            inventario[cod_prod] = contado + qtd;
            leituras.Add(codebar);
            return "true";
        }
    }
}
