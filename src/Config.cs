/*
 * Reads four settings as raw strings from CodeBar-wce.xml beside the running assembly when a
 * Config is constructed.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;

namespace CodeBar_wce
{
	public class Config
	{
    public string URLWebService;
    public string TipoExibicaoProdutos;
    public string TipoExibicaoConferencia;
    public string BloqDigitacaoCodBarras;

		public Config()
		{
			// The file is looked up next to the executing assembly, not the working directory.
			string pathCurrent = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			string fileConfig = Path.Combine(pathCurrent, "CodeBar-wce.xml");

			if (!File.Exists(fileConfig))
			{
				MessageBox.Show("Arquivo de configução [CodeBar-wce.xml] não encontrado no diretorio da aplicação: " + pathCurrent + ".", "Aviso",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
				Application.Exit();
			}

			try 
			{
				XmlDocument docXML = new XmlDocument();
				// A null resolver stops the loader from fetching external DTDs or entities the
				// file references.
				docXML.XmlResolver = null;

				docXML.Load(fileConfig);

				// A missing child of the root Config element makes the indexer return null, so
				// InnerText throws into the catch below.
				this.URLWebService = docXML["Config"]["URLWEBSERVICE"].InnerText;
        this.TipoExibicaoProdutos = docXML["Config"]["TIPOEXIBICAOPRODUTOS"].InnerText;
			  this.TipoExibicaoConferencia = docXML["Config"]["TIPOEXIBICAOCONFERENCIA"].InnerText;
        this.BloqDigitacaoCodBarras = docXML["Config"]["BLOQDIGITACAOCODBAR"].InnerText;
      }
            catch (Exception erro) 
			{
				// Only the original message text is carried into the new exception.
				throw new System.Exception("Erro ao carregar o arquivo xml de configuração CodeBar-wce.xml " + erro.Message.ToString());
			}
		}
	}
}
