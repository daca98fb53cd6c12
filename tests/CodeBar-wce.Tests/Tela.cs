using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CodeBar_wce.wscodebar;
using WSCodeBarStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CodeBar_wce.Tests
{
    /// <summary>
    /// Drives the program's screens as a user does, against a fresh WSCodeBar stand-in: each step
    /// waits until the newest open form is the expected one and ready, then acts on it; the
    /// modal dialogs (frmAlertas, MessageBox) are answered by the steps.
    /// </summary>
    public abstract class Tela : IDisposable
    {
        private const BindingFlags Membros = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private Servidor servidor = new Servidor(Servidor.PrefixoPadrao);

        public void Dispose()
        {
            servidor.Stop();
        }

        /// <summary>What the stand-in holds, for a test to set up before the screens ask for it.</summary>
        protected DataSet DadosDoServico()
        {
            return Campo<DataSet>(Campo<Servico>(servidor, "servico"), "dados");
        }

        protected void ParaServico()
        {
            servidor.Stop();
        }

        protected class Passo
        {
            public string Nome;
            public Func<Form, bool> Pronto;
            public Action<Form> Acao;
        }

        protected static Passo Em<T>(Action<T> acao) where T : Form
        {
            return Em<T>(f => true, acao);
        }

        protected static Passo Em<T>(Func<T, bool> pronto, Action<T> acao) where T : Form
        {
            return new Passo { Nome = typeof(T).Name, Pronto = f => f is T && pronto((T)f), Acao = f => acao((T)f) };
        }

        /// <summary>The form once its grid holds data (loaded on Activated or Load).</summary>
        protected static Passo ComDados<T>(string grade, Action<T> acao) where T : Form
        {
            return Em<T>(f => Campo<DataGrid>(f, grade).DataSource != null, acao);
        }

        protected static Passo Alerta(string esperado)
        {
            return Em<frmAlertas>(f =>
            {
                Assert.Contains(esperado, Campo<Label>(f, "lblMensagem").Text);
                Tecla(Campo<Button>(f, "btnOk"), Keys.Enter);
            });
        }

        protected static Passo Caixa(string titulo, DialogResult resposta)
        {
            return new Passo { Nome = "MessageBox " + titulo, Pronto = f => f.GetType().Name == "MessageBoxForm", Acao = f =>
            {
                Assert.Equal(titulo, f.Text);
                f.DialogResult = resposta;
            } };
        }

        protected static T Campo<T>(object objeto, string nome)
        {
            for (Type t = objeto.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo campo = t.GetField(nome, Membros | BindingFlags.DeclaredOnly);
                if (campo != null)
                {
                    return (T)campo.GetValue(objeto);
                }
            }
            throw new MissingFieldException(objeto.GetType().Name, nome);
        }

        /// <summary>A key pressed on the control, as the message loop hands it on.</summary>
        protected static void Tecla(Control controle, Keys tecla)
        {
            Message m = Message.Create(controle.Handle, 0x0100, (IntPtr)tecla, IntPtr.Zero);
            if (!controle.PreProcessMessage(ref m))
            {
                typeof(Control).GetMethod("WndProc", Membros).Invoke(controle, new object[] { m });
            }
        }

        protected static void DuploClique(Control controle)
        {
            controle.GetType().GetMethod("OnDoubleClick", Membros).Invoke(controle, new object[] { EventArgs.Empty });
        }

        /// <summary>A barcode read into the screen's txtLeitura, ended by Enter.</summary>
        protected static void Le(Form f, string codigo)
        {
            TextBox leitura = Campo<TextBox>(f, "txtLeitura");
            leitura.Text = codigo;
            Tecla(leitura, Keys.Enter);
        }

        protected static DataTable Tabela(Form f, string grade)
        {
            return (DataTable)Campo<DataGrid>(f, grade).DataSource;
        }

        /// <summary>"Qtd Conf." of a product in the screen's grid.</summary>
        protected static decimal QtdConf(Form f, string grade, int cod_prod)
        {
            return Convert.ToDecimal(Tabela(f, grade).Select("COD_PROD = " + cod_prod)[0]["QTDCONF_FAT"]);
        }

        protected static WSCodeBar Servico()
        {
            WSCodeBar ws = new WSCodeBar();
            ws.Url = new Config().URLWebService;
            return ws;
        }

        /// <summary>Changes one setting of CodeBar-wce.xml beside the program for the test.</summary>
        protected static void Configura(string chave, string valor)
        {
            string arquivo = Path.Combine(Path.GetDirectoryName(typeof(Config).Assembly.Location), "CodeBar-wce.xml");
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(arquivo);
            doc["Config"][chave].InnerText = valor;
            doc.Save(arquivo);
        }

        private static Form Topo()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Visible)
                {
                    return Application.OpenForms[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Runs inicio on a UI thread of its own and the steps in order; fails when a step is not
        /// reached in 20 s, when a handler throws, or when steps remain once inicio returns.
        /// </summary>
        protected static void Roda(Action inicio, params Passo[] passos)
        {
            Exception erro = null;
            Queue<Passo> fila = new Queue<Passo>(passos);
            Thread ui = new Thread(delegate ()
            {
                bool abortar = false;
                bool ocupado = false;
                DateTime limite = DateTime.Now.AddSeconds(20);
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                ThreadExceptionEventHandler falha = delegate (object s, ThreadExceptionEventArgs e)
                {
                    erro = erro ?? e.Exception;
                    abortar = true;
                };
                Application.ThreadException += falha;
                timer.Tick += delegate
                {
                    Form topo = Topo();
                    if (abortar)
                    {
                        if (topo != null && !ocupado)
                        {
                            ocupado = true;
                            topo.BeginInvoke((MethodInvoker)delegate
                            {
                                ocupado = false;
                                topo.DialogResult = DialogResult.Cancel;
                                topo.Close();
                            });
                        }
                        return;
                    }
                    if (ocupado)
                    {
                        return;
                    }
                    if (DateTime.Now > limite)
                    {
                        erro = new TimeoutException((fila.Count == 0 ? "Telas abertas após o último passo" : "Passo " + fila.Peek().Nome + " não alcançado") + "; tela: " + (topo == null ? "nenhuma" : topo.Name));
                        abortar = true;
                        return;
                    }
                    if (fila.Count == 0 || topo == null || !fila.Peek().Pronto(topo))
                    {
                        return;
                    }
                    // The action runs from the message queue, not inside Tick: a timer does not
                    // fire again while its Tick runs, and the action may open a modal dialog.
                    Passo passo = fila.Dequeue();
                    ocupado = true;
                    topo.BeginInvoke((MethodInvoker)delegate
                    {
                        ocupado = false;
                        limite = DateTime.Now.AddSeconds(20);
                        try
                        {
                            passo.Acao(topo);
                        }
                        catch (Exception x)
                        {
                            erro = erro ?? (x is TargetInvocationException ? x.InnerException : x);
                            abortar = true;
                        }
                    });
                };
                timer.Start();
                try
                {
                    inicio();
                }
                catch (Exception x)
                {
                    erro = erro ?? x;
                }
                timer.Stop();
                Application.ThreadException -= falha;
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            if (!ui.Join(TimeSpan.FromMinutes(2)))
            {
                throw new TimeoutException("As telas não fecharam.");
            }
            if (erro != null)
            {
                throw new Exception("Falha na tela: " + erro.Message, erro);
            }
            Assert.True(fila.Count == 0, "Passos não executados: " + fila.Count);
        }
    }
}
