/*
 * Starts the program from its real entry point and goes from login to the menu and through each
 * menu button, checking that each screen opens and closes back to the menu. The user name typed at
 * login is checked after the program has returned.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CodeBar_wce.Tests
{
    public class InicioTests : Tela
    {
        [Fact]
        public void LoginLevaAoMenuQueAbreCadaTela()
        {
            // The entry point is taken from Config's assembly, so the run begins at the login
            // screen as it does for a user.
            MethodInfo main = typeof(Config).Assembly.EntryPoint;
            // With this setting at "1", the conference button must open frmPesqLotes with TipoConf
            // 1. The finally block puts "0" back for the other tests.
            Configura("TIPOEXIBICAOCONFERENCIA", "1");
            try
            {
                Roda(() => main.Invoke(null, null),
                    Em<frmLogin>(f => Campo<Button>(f, "btnEntrar").PerformClick()),
                    Alerta("Informe o usuário"),
                    Em<frmLogin>(f =>
                    {
                        Campo<TextBox>(f, "txtUsuario").Text = "maria";
                        // Enter in the user box logs in just as btnEntrar does.
                        Tecla(Campo<TextBox>(f, "txtUsuario"), Keys.Enter);
                    }),
                    Em<frmMenu>(f => Campo<Button>(f, "btnConferencia").PerformClick()),
                    ComDados<frmPesqLotes>("dtgLotes", f =>
                    {
                        Assert.Equal(1, f.TipoConf);
                        Assert.Equal(2, Tabela(f, "dtgLotes").Rows.Count);
                        Tecla(Campo<DataGrid>(f, "dtgLotes"), Keys.Escape);
                    }),
                    Em<frmMenu>(f => Campo<Button>(f, "btnDevolucao").PerformClick()),
                    Em<frmDevolucao>(f => f.Close()),
                    Em<frmMenu>(f => Campo<Button>(f, "btnInventario").PerformClick()),
                    Em<frmInventario>(f => Tecla(Campo<TextBox>(f, "txtLeitura"), Keys.Escape)),
                    Em<frmMenu>(f => Tecla(Campo<Button>(f, "btnInventario"), Keys.Escape)));
            }
            finally
            {
                Configura("TIPOEXIBICAOCONFERENCIA", "0");
            }
            // The name survives the program's end because sUsuario is static.
            Assert.Equal("maria", frmLogin.sUsuario);
        }
    }
}
