namespace KNmLinprBD.Tests {
    using System;
    using Xunit;

    // Aloja el servidor de aplicaciones sustituto en un puerto propio de la maquina local.
    public class Servidor : System.IDisposable
    {
        public int Puerto = PuertoLibre();
        public System.ServiceModel.ServiceHost Host;

        public Servidor() {
            Host = KNmLinprWCF.ServidorKNmLinpr.Iniciar(Puerto);
        }

        public static int PuertoLibre() {
            System.Net.Sockets.TcpListener escucha = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            escucha.Start();
            int iPuerto = ((System.Net.IPEndPoint)escucha.LocalEndpoint).Port;
            escucha.Stop();
            return iPuerto;
        }

        public KNmLinpr Conectar(string pStUsuario) {
            KNmLinpr cliente = new KNmLinpr();
            cliente.Set_Appserver("127.0.0.1:" + Puerto, "KNmLinprWCF");
            object oDatos;
            string stError;
            Assert.Equal(0, cliente.ProgramLogin(new object[] { pStUsuario }, out oDatos, out stError));
            return cliente;
        }

        public void Dispose() {
            Host.Abort();
        }
    }

    public class KNmLinprTests : IClassFixture<Servidor>
    {
        private Servidor servidor;

        public KNmLinprTests(Servidor pServidor) {
            servidor = pServidor;
        }

        [Fact]
        public void ProgramLoginDevuelveElUsuarioOLoRechazaSinUsuario() {
            using (KNmLinpr cliente = new KNmLinpr()) {
                cliente.Set_Appserver("127.0.0.1:" + servidor.Puerto, "KNmLinprWCF");
                object oDatos;
                string stError;
                Assert.Equal(0, cliente.ProgramLogin(new object[] { "ADMIN" }, out oDatos, out stError));
                Assert.Equal(new object[] { "ADMIN" }, (object[])oDatos);
                Assert.Equal(1, cliente.ProgramLogin(new object[] { "" }, out oDatos, out stError));
                Assert.Equal("Se requiere un usuario para ingresar", stError);
            }
        }
    }
}
