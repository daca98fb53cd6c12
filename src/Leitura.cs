/*
 * Breaks a scanned barcode string into product, quantity and label fields, matches it against a
 * table of order items, and sends the reading to the WSCodeBar web service. The constructor stores
 * the code, the order number and the item table, then decomposes the code at once, so the public
 * fields are filled before any validation runs. ValidarExistenciaPedido then looks up the matching
 * row, which sets ItemPedido and cod_prod for the Set methods that post to the service. Each catch
 * block records CodigoErro and MensagemErro and returns a false value instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using CodeBar_wce.wscodebar;

namespace CodeBar_wce
{
    public class Leitura
    {
        /// <summary>
        /// These label fields are parsed from a 38-character lot/series label; cod_emp is also
        /// forced to 1 for every other code, and the rest keep 0 unless parsed.
        /// </summary>
        public int cod_emp = 0 ;
        public int cod_fil = 0;
        public int cod_lote = 0;
        public int item = 0;
        public int seq = 0;
        public int cod_prod = 0;
        public decimal qtd = 0;
        public DateTime d_validade;
        public string CodeBar;
        public string CodigoErro;
        public string MensagemErro;
        /// <summary>
        /// The length of the code selects the layout: 38 is a lot/series label, 13 starting with
        /// digit 2 is a weighed counter product, and anything else is a plain product barcode.
        /// </summary>
        public int TamanhoCodBarras = 0;
        public int ItemPedido = 0;
        public int CodPed = 0;
        /// <summary>
        /// This holds the caller's DataTable reference, so rows added by PreencheGridDevol appear
        /// in the caller's table.
        /// </summary>
        DataTable dsItens;
        public DataRow drItem;
        public int PrimeiroCaracter = 0;
        public string scap_peso;
        /// <summary>
        /// This is the zero-based position of the matched row in Select() order; it is reset to 0
        /// at the start of validation and keeps 0 when nothing matches.
        /// </summary>
        public int index_prod_lido = 0;

        #region Construtor

        public Leitura(string pCodeBar, int pCodPed, DataTable pdsItens)
        {
            CodeBar = pCodeBar;
            CodPed = pCodPed;
            dsItens = pdsItens;

            // DecompoeCodigo's bool result is discarded, so a parse failure shows only through
            // CodigoErro and MensagemErro.
            DecompoeCodigo();
        }

        #endregion
        public bool ValidarExistenciaPedido()
        {
            bool flg_validado = true;
            scap_peso = "";
            index_prod_lido = 0;

            try
            {

                // For lot labels, the cod_prod parsed from the label is compared as text with each
                // row's COD_PROD. Once a row has failed, the flag ends false unless a later row
                // matches and breaks the loop.
                if (TamanhoCodBarras == 38)
                {

                    DataRow[] drItens = dsItens.Select();

                    int i = 0;

                    foreach (DataRow dr in drItens)
                    {
                        if (dr["COD_PROD"].ToString() == cod_prod.ToString())
                        {
                            flg_validado = true;
                            ItemPedido = int.Parse(dr["ITEM"].ToString());
                            cod_prod = int.Parse(dr["COD_PROD"].ToString());
                            index_prod_lido = i;
                            break;
                        }
                        else
                        {
                            flg_validado = false;
                            i++;
                        }
                    }

                }
                else if (TamanhoCodBarras == 13 && PrimeiroCaracter == 2)
                {

                    if (int.Parse(CodeBar.Substring(1, 6)) != 0)
                    {
                        // If no row has this product, drItens[0] throws an index exception, which
                        // the catch turns into false with code 002.
                        DataRow[] drItens = dsItens.Select(" COD_PROD = " + cod_prod.ToString());

                        if (drItens[0]["COD_PROD"].ToString().Length > 0)
                        {
                            ItemPedido = int.Parse(drItens[0]["ITEM"].ToString());
                            drItem = drItens[0];
                            flg_validado = true;
                        }
                        else
                        {
                            flg_validado = false;
                        }

                    }

                }
                else 
                {
                    DataRow[] drItens = dsItens.Select();

                    int i = 0;

                    foreach (DataRow dr in drItens)
                    {
                        // The packaging barcode column PROCODBARPE is tried first. Only the
                        // fallback match on PROCODBAR also sets scap_peso and drItem.
                        if (dr["PROCODBARPE"].ToString() == CodeBar)
                        {
                            flg_validado = true;
                            ItemPedido = int.Parse(dr["ITEM"].ToString());
                            cod_prod = int.Parse(dr["COD_PROD"].ToString());
                            index_prod_lido = i;
                            break;
                        }
                        else
                        {
                            flg_validado = false;
                            i++;
                        }
                    }

                    if (!flg_validado)
                    {

                        drItens = dsItens.Select();

                        i = 0;

                        foreach (DataRow dr in drItens)
                        {
                            if (dr["PROCODBAR"].ToString() == CodeBar)
                            {
                                flg_validado = true;
                                ItemPedido = int.Parse(dr["ITEM"].ToString());
                                cod_prod = int.Parse(dr["COD_PROD"].ToString());
                                scap_peso = dr["HAB_CAPPESO"].ToString();
                                index_prod_lido = i;
                                drItem = dr;
                                break;
                            }
                            else
                            {
                                flg_validado = false;
                                i++;
                            }
                        }

                    }

                        
                }


            }
            catch (Exception ex)
            {
                // Any exception, including int.Parse on a non-numeric ITEM or COD_PROD, makes the
                // method return false.
                MensagemErro = ex.Message.ToString();
                CodigoErro = "002-ValidarExistenciaPedido";
                flg_validado = false;
            }

            return flg_validado;
        }

        public bool ValidarValidade()
        {
            bool flg_validado = true;

            // Verificar se o valor da variavel d_validade é menor que o valor da data atual
            // caso for menor, a etiqueta está vencida e o sistema coloca o valor da variavel flg_validado em false

            if (TamanhoCodBarras == 38) //So para etiqueta lote/serie
            {
                // d_validade carries no time of day, so it is midnight, and DateTime.Now includes
                // the time. A label whose expiry day is today therefore already fails.
                if (d_validade < DateTime.Now)
                {
                    flg_validado = false;
                }

            }


            return flg_validado;

        }

        /// <summary>
        /// This fills the fields from fixed positions in CodeBar. CodeBar.Length is read before the
        /// try, so the catch does not cover that line.
        /// </summary>
        private bool DecompoeCodigo()
        {
            bool flg_executou = true;
            TamanhoCodBarras = CodeBar.Length;

            try
            {

                if (TamanhoCodBarras == 38)
                {
                    //Decompoe o codigo de barras e passa para cada posicao da estrutura na ordem
                    cod_emp = int.Parse(CodeBar.Substring(0, 1));
                    // In the 38-character layout, position 0 is the company and 1 the branch; 2–10
                    // hold the lot, 11–13 the item, 14–17 the sequence and 18–24 the product.
                    cod_fil = int.Parse(CodeBar.Substring(1, 1));
                    cod_lote = int.Parse(CodeBar.Substring(2, 9));
                    item = int.Parse(CodeBar.Substring(11, 3));
                    seq = int.Parse(CodeBar.Substring(14, 4));
                    cod_prod = int.Parse(CodeBar.Substring(18, 7));
                    // Quantity is four integer digits plus three decimals, so "0012" and "500"
                    // give 12.500, whatever the terminal's culture.
                    qtd = decimal.Parse(CodeBar.Substring(25, 4) + "." + CodeBar.Substring(29, 3), CultureInfo.InvariantCulture);
                    // Positions 32–37 are read as two-digit year, month and day, and the year gets
                    // the century prefix "20" before parsing.
                    d_validade = DateTime.Parse("20" + CodeBar.Substring(32, 2) + "-" + CodeBar.Substring(34, 2) + "-" + CodeBar.Substring(36, 2));
                }
                else 
                {
                    cod_emp = 1;
                    // A non-digit first character makes int.Parse throw, which records error 001.
                    PrimeiroCaracter = int.Parse(CodeBar.Substring(0, 1));//Se for 2 esta pesando a unidade no produto de Balcao.

                    if (TamanhoCodBarras == 13 && PrimeiroCaracter == 2) 
                    {
                        cod_prod = int.Parse(CodeBar.Substring(1, 6));
                        // For "2001234015250", digits 1–6 "001234" give product 1234 and "01" plus
                        // "525" give 1.525. The last character is not read.
                        qtd = decimal.Parse(CodeBar.Substring(7, 2) + "." + CodeBar.Substring(9, 3), CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // Every other code counts as one unit per scan.
                        qtd = 1;
                    }
                   
                }


            }
            catch (Exception ex)
            {
                MensagemErro = ex.Message.ToString();
                CodigoErro = "001-Decompoe Codigo";
                flg_executou = false;
            }

            return flg_executou;
        }

        /// <summary>
        /// ItemPedido comes from ValidarExistenciaPedido, so that method must run first. A new
        /// client is built on each call, with its URL taken from Config. The method returns the
        /// service's string, or "false" after an exception.
        /// </summary>
        public string SetCodeBarItemPedido()
        {
            string retorno = "true";

            try
            {
                
                WSCodeBar ws = new WSCodeBar();
                Config config = new Config();
                ws.Url = config.URLWebService;

                retorno = ws.SetItensPedido("", "", cod_emp, CodPed, ItemPedido, seq, cod_prod, qtd, CodeBar, frmLogin.sUsuario, "Win-CE", "Conferência por Pedido");
                
            }
            catch (Exception ex)
            {
                MensagemErro = ex.Message.ToString();
                CodigoErro = "003-Set CodeBar Banco de Dados";
                retorno = "false";

            }

            return retorno;

        }

        /// <summary>
        /// The lot number comes from the caller, not from the cod_lote parsed off the label.
        /// </summary>
        public string SetCodeBarItemLote(int cod_lote_ped)
        {
            string retorno = "true";

            try
            {

                WSCodeBar ws = new WSCodeBar();

                Config config = new Config();

                ws.Url = config.URLWebService;

                retorno = ws.SetItensLote("", "", cod_emp, cod_lote_ped, cod_prod, qtd, CodeBar, frmLogin.sUsuario, "Win-CE", "Conferência por Lote");

            }
            catch (Exception ex)
            {
                MensagemErro = ex.Message.ToString();
                CodigoErro = "004-Set CodeBar Item Lote Banco de Dados";
                retorno = "false";

            }

            return retorno;

        }

        /// <summary>
        /// Only 38-character labels add a row, and dsItens must have the COD_LOTE, ITEM, SEQ,
        /// COD_PROD, COD_ETIQUETA and QTD columns.
        /// </summary>
        public void PreencheGridDevol() 
        {
            if (CodeBar.Length == 38)
            {

                DataRow drDevol = dsItens.NewRow();
                drDevol["COD_LOTE"] = cod_lote;
                drDevol["ITEM"] = item;
                drDevol["SEQ"] = seq;
                drDevol["COD_PROD"] = cod_prod;
                drDevol["COD_ETIQUETA"] = CodeBar;
                drDevol["QTD"] = qtd;

                dsItens.Rows.Add(drDevol);
            }

        
        }

        public string  SetCodeBarItemDevol(string tipo)
        {
            string retorno = "true";

            try
            {
                WSCodeBar ws = new WSCodeBar();

                Config config = new Config();

                ws.Url = config.URLWebService;


                // Only the raw code and tipo are sent; none of the parsed fields are used here.
                retorno = ws.SetItemDevol(CodeBar,tipo);

            }
            catch (Exception ex)
            {
                MensagemErro = ex.Message.ToString();
                CodigoErro = "005-Set CodeBar Banco de Dados - Devol.";
                retorno = "false";

            }
            return retorno;
        }

        public string SetCodeBarInventario()
        {
            string retorno = "true";

            try
            {
                WSCodeBar ws = new WSCodeBar();

                Config config = new Config();

                ws.Url = config.URLWebService;

                // cod_fil is parsed only from 38-character labels, so other codes send 0 for it.
                retorno = ws.SetItemInventario("", "", cod_emp, cod_fil, cod_prod, CodeBar, qtd, frmLogin.sUsuario, "Win-CE", "Inventário");
            }
            catch (Exception ex)
            {
                MensagemErro = ex.Message.ToString();
                CodigoErro = "006-Set CodeBar - Inventario";
                retorno = "false";

            }

            return retorno;

        }
    }
}
