/*
 * Each method packs its arguments into an object array and passes it to Invoke together with the
 * operation name. Invoke pairs those values by index with the parameters of the method of that
 * name in this class, sends the SOAP request and returns the response parts as an array. For the
 * methods that return a DataSet, element 0 is the Result and element 1 the msgErro out value. The
 * methods that return a string take element 0 only. The SoapDocumentMethod attribute on each
 * method supplies the SOAPAction header and the request and response namespaces.
 */
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace CodeBar_wce.wscodebar
{
    /// <summary>
    /// Client proxy of the WSCodeBar web service (SOAP 1.1, document/literal). Every caller sets
    /// Url from Config before calling.
    /// </summary>
    [WebServiceBinding(Name = "WSCodeBarSoap", Namespace = "http://tempuri.org/")]
    public class WSCodeBar : SoapHttpClientProtocol
    {
        /// <summary>
        /// Sends only the user and the password. The lots come back in the Result, and any error
        /// text comes back in msgErro.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetLotesAberto", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetLotesAberto(string usuario, string senha, out string msgErro)
        {
            // The response lists the Result before msgErro, hence the indices 0 and 1. Each cast
            // throws InvalidCastException if an element has another type, but a null passes
            // through as null.
            object[] results = this.Invoke("GetLotesAberto", new object[] { usuario, senha });
            msgErro = (string)results[1];
            return (DataSet)results[0];
        }

        /// <summary>
        /// The status is passed as a plain string, and the service's answer comes back as a string
        /// in element 0.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SetStatusLote", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetStatusLote(string usuario, string senha, int cod_emp, int cod_lote, string status)
        {
            return (string)this.Invoke("SetStatusLote", new object[] { usuario, senha, cod_emp, cod_lote, status })[0];
        }

        /// <summary>
        /// Same shape as GetLotesAberto, with the company and lot keys added after the credentials.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetPedidosPorLote", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetPedidosPorLote(string usuario, string senha, int cod_emp, int cod_lote, out string msgErro)
        {
            object[] results = this.Invoke("GetPedidosPorLote", new object[] { usuario, senha, cod_emp, cod_lote });
            msgErro = (string)results[1];
            return (DataSet)results[0];
        }

        /// <summary>
        /// Same shape as SetStatusLote, but keyed by order instead of by lot.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SetStatusPedido", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetStatusPedido(string usuario, string senha, int cod_emp, int cod_ped, string status)
        {
            return (string)this.Invoke("SetStatusPedido", new object[] { usuario, senha, cod_emp, cod_ped, status })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetItensPedido", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetItensPedido(string usuario, string senha, int cod_emp, int cod_ped, out string msgErro)
        {
            object[] results = this.Invoke("GetItensPedido", new object[] { usuario, senha, cod_emp, cod_ped });
            msgErro = (string)results[1];
            return (DataSet)results[0];
        }

        /// <summary>
        /// Twelve values, whose order in the array must follow this signature, since Invoke matches
        /// them to the parameters by index. The usuario and usuario_leitura values travel as
        /// separate parameters.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SetItensPedido", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetItensPedido(string usuario, string senha, int cod_emp, int cod_ped, int item, int seq, int cod_prod, decimal qtd, string codebar, string usuario_leitura, string dispositivo, string origem)
        {
            return (string)this.Invoke("SetItensPedido", new object[] { usuario, senha, cod_emp, cod_ped, item, seq, cod_prod, qtd, codebar, usuario_leitura, dispositivo, origem })[0];
        }

        /// <summary>
        /// Takes the item number in addition to the order key that DelItensPedido uses.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/DelIndivItensPedido", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DelIndivItensPedido(string usuario, string senha, int cod_emp, int cod_ped, int item)
        {
            return (string)this.Invoke("DelIndivItensPedido", new object[] { usuario, senha, cod_emp, cod_ped, item })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/DelItensPedido", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DelItensPedido(string usuario, string senha, int cod_emp, int cod_ped)
        {
            return (string)this.Invoke("DelItensPedido", new object[] { usuario, senha, cod_emp, cod_ped })[0];
        }

        /// <summary>
        /// The lot key goes out; the DataSet and msgErro come back the same way as in the other
        /// list operations.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetTipoSetorEstoque", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetTipoSetorEstoque(string usuario, string senha, int cod_emp, int cod_lote, out string msgErro)
        {
            object[] results = this.Invoke("GetTipoSetorEstoque", new object[] { usuario, senha, cod_emp, cod_lote });
            msgErro = (string)results[1];
            return (DataSet)results[0];
        }

        /// <summary>
        /// Takes the sector code after the lot key, so the sector has to be known before this call.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetItensLoteMercCarreg", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetItensLoteMercCarreg(string usuario, string senha, int cod_emp, int cod_lote, int cod_setor, out string msgErro)
        {
            object[] results = this.Invoke("GetItensLoteMercCarreg", new object[] { usuario, senha, cod_emp, cod_lote, cod_setor });
            msgErro = (string)results[1];
            return (DataSet)results[0];
        }

        /// <summary>
        /// The order here is qtd before codebar, with no item or seq, unlike SetItensPedido.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SetItensLote", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetItensLote(string usuario, string senha, int cod_emp, int cod_lote, int cod_prod, decimal qtd, string codebar, string usuario_leitura, string dispositivo, string origem)
        {
            return (string)this.Invoke("SetItensLote", new object[] { usuario, senha, cod_emp, cod_lote, cod_prod, qtd, codebar, usuario_leitura, dispositivo, origem })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/DelItemLote", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DelItemLote(string usuario, string senha, int cod_emp, int cod_lote, int cod_prod)
        {
            return (string)this.Invoke("DelItemLote", new object[] { usuario, senha, cod_emp, cod_lote, cod_prod })[0];
        }

        /// <summary>
        /// The only operation sent without a user and password: just the label text and the tipo.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SetItemDevol", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetItemDevol(string codebar, string tipo)
        {
            return (string)this.Invoke("SetItemDevol", new object[] { codebar, tipo })[0];
        }

        /// <summary>
        /// Carries cod_fil where the others carry an order or a lot, and puts codebar ahead of qtd,
        /// the reverse of SetItensLote.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SetItemInventario", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetItemInventario(string usuario, string senha, int cod_emp, int cod_fil, int cod_prod, string codebar, decimal qtd, string usuario_leitura, string dispositivo, string origem)
        {
            return (string)this.Invoke("SetItemInventario", new object[] { usuario, senha, cod_emp, cod_fil, cod_prod, codebar, qtd, usuario_leitura, dispositivo, origem })[0];
        }
    }
}
