namespace CodeBar_wce
{
	using System;

	/// <summary>
	///		Reading of returned or transformed items: the inventory's reading flow and grid, each
	///		lot label sent with SetItemDevol and the tipo chosen in frmDevolucao.
	/// </summary>
	public class frmDevItens : frmInventario
	{
		private string tipo;

		public frmDevItens(string pTipo)
		{
			tipo = pTipo;
		}

		protected override string EnviaLeitura(Leitura ltr)
		{
			return ltr.SetCodeBarItemDevol(tipo);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Coloca o titulo conforme o tipo
			if (tipo == "S")
			{
				this.Text = "Devolução de Itens Reaproveitáveis";
			}
			else if (tipo == "N")
			{
				this.Text = "Devolução de Itens NÃO Reaproveitáveis";
			}
			else if (tipo == "T")
			{
				this.Text = "Transformação de ITEM";
			}
		}
	}
}
