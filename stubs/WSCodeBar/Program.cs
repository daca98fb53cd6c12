// Stand-in for the company's WSCodeBar web service: serves Servico over SOAP 1.1
// (document/literal wrapped, namespace http://tempuri.org/) with System.Net.HttpListener.
// Usage: mono WSCodeBar.exe [prefix], the prefix by default that of src/CodeBar-wce.xml.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;

namespace WSCodeBarStub
{
    public class Servidor
    {
        public const string PrefixoPadrao = "http://localhost:8765/";
        private const string Tns = "http://tempuri.org/";
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private HttpListener listener = new HttpListener();
        private Servico servico;

        public Servidor(string prefixo)
        {
            servico = new Servico(Path.Combine(Path.GetDirectoryName(typeof(Servidor).Assembly.Location), "WSCodeBar-dados.xml"));
            listener.Prefixes.Add(prefixo);
            listener.Start();
            Thread atendimento = new Thread(Atende);
            atendimento.IsBackground = true;
            atendimento.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Atende()
        {
            while (listener.IsListening)
            {
                HttpListenerContext contexto;
                try
                {
                    contexto = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Responde(contexto);
            }
        }

        private void Responde(HttpListenerContext contexto)
        {
            string metodo = "";
            MemoryStream corpo = new MemoryStream();
            XmlWriterSettings config = new XmlWriterSettings();
            config.Encoding = new UTF8Encoding(false);
            XmlWriter w = XmlWriter.Create(corpo, config);
            w.WriteStartElement("soap", "Envelope", Soap);
            w.WriteStartElement("soap", "Body", Soap);
            try
            {
                XmlDocument pedido = new XmlDocument();
                pedido.Load(contexto.Request.InputStream);
                XmlElement operacao = (XmlElement)pedido.GetElementsByTagName("Body", Soap)[0].FirstChild;
                while (operacao.NodeType != XmlNodeType.Element)
                {
                    operacao = (XmlElement)operacao.NextSibling;
                }
                metodo = operacao.LocalName;
                MethodInfo m = typeof(Servico).GetMethod(metodo);
                ParameterInfo[] parametros = m.GetParameters();
                object[] argumentos = new object[parametros.Length];
                for (int i = 0; i < parametros.Length; i++)
                {
                    string texto = operacao[parametros[i].Name, Tns].InnerText;
                    if (parametros[i].ParameterType == typeof(int))
                    {
                        argumentos[i] = XmlConvert.ToInt32(texto);
                    }
                    else if (parametros[i].ParameterType == typeof(decimal))
                    {
                        argumentos[i] = XmlConvert.ToDecimal(texto);
                    }
                    else
                    {
                        argumentos[i] = texto;
                    }
                }
                object resultado = m.Invoke(servico, argumentos);

                w.WriteStartElement(metodo + "Response", Tns);
                w.WriteStartElement(metodo + "Result", Tns);
                DataSet ds = resultado as DataSet;
                if (ds != null)
                {
                    ds.WriteXmlSchema(w);
                    ds.WriteXml(w, XmlWriteMode.DiffGram);
                    w.WriteEndElement();
                    w.WriteElementString("msgErro", Tns, "");
                }
                else
                {
                    w.WriteString((string)resultado);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            catch (Exception erro)
            {
                if (erro is TargetInvocationException)
                {
                    erro = erro.InnerException;
                }
                contexto.Response.StatusCode = 500;
                w.WriteStartElement("soap", "Fault", Soap);
                w.WriteElementString("faultcode", "soap:Server");
                w.WriteElementString("faultstring", metodo + ": " + erro.Message);
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();
            w.Flush();
            contexto.Response.ContentType = "text/xml; charset=utf-8";
            contexto.Response.ContentLength64 = corpo.Length;
            contexto.Response.OutputStream.Write(corpo.ToArray(), 0, (int)corpo.Length);
            contexto.Response.Close();
        }

        public static void Main(string[] args)
        {
            string prefixo = args.Length > 0 ? args[0] : PrefixoPadrao;
            new Servidor(prefixo);
            Console.WriteLine("WSCodeBar (stand-in) em " + prefixo + " - Ctrl+C encerra.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
