namespace KNmLinprBD.Tests {
    using System;
    using Xunit;

    // Aloja el servidor de aplicaciones sustituto en un puerto propio de la maquina local.
    public class Servidor : System.IDisposable
    {
        /// <summary>
        /// Chosen once per fixture and kept, so the restart test can reopen a host on the same port
        /// its clients already point at.
        /// </summary>
        public int Puerto = PuertoLibre();
        public System.ServiceModel.ServiceHost Host;

        public Servidor() {
            Host = KNmLinprWCF.ServidorKNmLinpr.Iniciar(Puerto);
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick a free loopback port; the listener is stopped right
        /// away, leaving only the number for Iniciar to bind.
        /// </summary>
        static int PuertoLibre() {
            System.Net.Sockets.TcpListener escucha = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            escucha.Start();
            int iPuerto = ((System.Net.IPEndPoint)escucha.LocalEndpoint).Port;
            escucha.Stop();
            return iPuerto;
        }

        /// <summary>
        /// Asserting the login result here makes a rejected user fail the test at connection time
        /// rather than at some later call.
        /// </summary>
        public KNmLinpr Conectar(string pStUsuario) {
            KNmLinpr cliente = new KNmLinpr();
            cliente.Set_Appserver("127.0.0.1:" + Puerto, "KNmLinprWCF");
            object oDatos;
            string stError;
            Assert.Equal(0, cliente.ProgramLogin(new object[] { pStUsuario }, out oDatos, out stError));
            return cliente;
        }

        public void Dispose() {
            // Abort tears the host down at once without waiting for open sessions to close.
            Host.Abort();
        }
    }

    public class KNmLinprTests : IClassFixture<Servidor>
    {
        private Servidor servidor;

        public KNmLinprTests(Servidor pServidor) {
            servidor = pServidor;
        }

        // Lo que el servidor escribe en consola mientras corre pAccion.
        static string Consola(System.Action pAccion) {
            // Console.Out is process-wide, so the server's Console.WriteLine calls land in the
            // StringWriter too; restoring it in finally keeps a throwing action from leaving
            // output redirected.
            System.IO.TextWriter anterior = Console.Out;
            System.IO.StringWriter salida = new System.IO.StringWriter();
            Console.SetOut(salida);
            try {
                pAccion();
            }
            finally {
                Console.SetOut(anterior);
            }
            return salida.ToString();
        }

        [Fact]
        public void ProgramLoginDevuelveElUsuarioOLoRechazaSinUsuario() {
            using (KNmLinpr cliente = new KNmLinpr()) {
                cliente.Set_Appserver("127.0.0.1:" + servidor.Puerto, "KNmLinprWCF");
                object oDatos;
                string stError;
                Assert.Equal(0, cliente.ProgramLogin(new object[] { "ADMIN" }, out oDatos, out stError));
                Assert.Equal(new object[] { "ADMIN" }, (object[])oDatos);
                // A second login on the same client with an empty user takes the server's
                // rejection path: result 1 and its fixed message.
                Assert.Equal(1, cliente.ProgramLogin(new object[] { "" }, out oDatos, out stError));
                Assert.Equal("Se requiere un usuario para ingresar", stError);
            }
        }

        [Fact]
        public void AS_ApplyUpdatesGuardaElPaqueteQueLeeAS_GetRecordsConParamsArregloValorODBNull() {
            using (KNmLinpr cliente = servidor.Conectar("ADMIN")) {
                int iErrores;
                object oDueno = "";
                // The server answers null here; the client is expected to hand that back as
                // DBNull.Value.
                Assert.Equal(DBNull.Value, cliente.AS_ApplyUpdates("Nomina", new byte[] { 1, 2, 3 }, -1, out iErrores, ref oDueno));
                Assert.Equal(0, iErrores);
                // Params is sent as an array, as a single value and as DBNull; each time the same
                // stored packet must come back, and the client must leave Params as an empty
                // string.
                foreach (object oParams in new object[] { new object[] { "Anio", 2026 }, "Anio", DBNull.Value }) {
                    object oParametros = oParams;
                    int iRegistros;
                    Assert.Equal(new byte[] { 1, 2, 3 }, cliente.AS_GetRecords("Nomina", -1, out iRegistros, 0, null, ref oParametros, ref oDueno));
                    Assert.Equal(1, iRegistros);
                    Assert.Equal("", oParametros);
                }
                // Contains rather than Equal, since the provider list is static on the server and
                // other tests in the process add their own names.
                Assert.Contains("Nomina", ((string)cliente.AS_GetProviderNames()).Split(','));
            }
        }

        [Fact]
        public void UnFalloDelServidorLlegaComoCOMExceptionConSuTexto() {
            using (KNmLinpr cliente = servidor.Conectar("ADMIN")) {
                int iRegistros;
                object oParams = "";
                object oDueno = "";
                // The server's FaultException is expected to surface as a COMException that keeps
                // the fault text as its Message.
                System.Runtime.InteropServices.COMException ex = Assert.Throws<System.Runtime.InteropServices.COMException>(
                    () => cliente.AS_GetRecords("NoExiste", -1, out iRegistros, 0, "", ref oParams, ref oDueno));
                Assert.Equal("Proveedor desconocido: NoExiste", ex.Message);
            }
        }

        [Fact]
        public void AS_ExecuteGuardaLosParamsQueDevuelveAS_GetParams() {
            using (KNmLinpr cliente = servidor.Conectar("ADMIN")) {
                object oParams = "Anio=2026";
                object oDueno = "";
                string stSalida = Consola(() => cliente.AS_Execute("Cierre", "CERRAR PERIODO", ref oParams, ref oDueno));
                Assert.Contains("CERRAR PERIODO", stSalida);
                Assert.Equal("Anio=2026", cliente.AS_GetParams("Cierre", ref oDueno));
                // A provider that never went through AS_Execute has no stored params, so
                // TryGetValue leaves null and the client returns null.
                Assert.Null(cliente.AS_GetParams("SinParams", ref oDueno));
            }
        }

        [Fact]
        public void AS_RowRequestYAS_DataRequestConDatosODBNull() {
            using (KNmLinpr cliente = servidor.Conectar("ADMIN")) {
                object oDueno = "";
                Assert.Equal("FILA-7", cliente.AS_RowRequest("Nomina", "FILA-7", 1, ref oDueno));
                Assert.Equal("a,b", cliente.AS_DataRequest("Nomina", new object[] { "a", "b" }));
                // DBNull as Data is expected to give an empty string, the same as joining an empty
                // array.
                Assert.Equal("", cliente.AS_DataRequest("Nomina", DBNull.Value));
            }
        }

        [Fact]
        public void GenericDevuelveUsuarioEmpresaYDatosConLaEmpresaAsignadaODBNull() {
            using (KNmLinpr cliente = servidor.Conectar("ADMIN")) {
                object oDatos;
                cliente.AsignaEmpresa(new object[] { "EMP01" });
                // Generic returns the count of input items, 2, and echoes user, company and then
                // the inputs: {ADMIN, EMP01, CONSULTA, 5}.
                Assert.Equal(2, cliente.Generic(new object[] { "CONSULTA", 5 }, out oDatos));
                Assert.Equal(new object[] { "ADMIN", "EMP01", "CONSULTA", 5 }, (object[])oDatos);
                // A result of 1 and a trailing "" show that the client sends DBNull to the server
                // as a one-element array holding an empty string.
                Assert.Equal(1, cliente.Generic(DBNull.Value, out oDatos));
                Assert.Equal(new object[] { "ADMIN", "EMP01", "" }, (object[])oDatos);
            }
        }

        [Fact]
        public void BuscarFechaServidorDevuelveLaFechaDelServidor() {
            using (KNmLinpr cliente = servidor.Conectar("ADMIN")) {
                // Client and server share the machine clock; the two-minute window only absorbs
                // call latency.
                Assert.InRange(cliente.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            }
        }

        [Fact]
        public void ActualizarSalidasYGenerarRMTLlegan() {
            // Logging in as SALIDAS makes the printed "SALIDAS: NMPROG01" prove that
            // ActualizarSalidas ran in this session, since the server prints the session's user.
            using (KNmLinpr cliente = servidor.Conectar("SALIDAS")) {
                int iResultado = 0;
                string stSalida = Consola(() => {
                    cliente.ActualizarSalidas("NMPROG01");
                    iResultado = cliente.GenerarRMT(new object[] { "2026", "12" });
                });
                Assert.Contains("SALIDAS: NMPROG01", stSalida);
                Assert.Contains("GenerarRMT: 2026,12", stSalida);
                Assert.Equal(2, iResultado);
            }
        }

        [Fact]
        public void BuscarPathProgramaArregloDevuelveUnaRutaPorPrograma() {
            using (KNmLinpr cliente = servidor.Conectar("ADMIN")) {
                object oDatos;
                cliente.BuscarPathProgramaArreglo(new object[] { "NMPROG01", "NMPROG02" }, "", "A", "ADMIN", out oDatos);
                object[] arrRutas = (object[])oDatos;
                Assert.Equal(2, arrRutas.Length);
                Assert.EndsWith("NMPROG01.exe", (string)arrRutas[0]);
                Assert.EndsWith("NMPROG02.exe", (string)arrRutas[1]);
            }
        }

        [Fact]
        public void EjecutarSQLDevuelveLasFilasOElErrorDeSQL() {
            using (KNmLinpr cliente = servidor.Conectar("ADMIN")) {
                object oDatos;
                string stError;
                // The database is one static in-memory connection shared by all sessions in the
                // process, so this plain CREATE succeeds only while no earlier test has made
                // empresas.
                Assert.Equal(0, cliente.EjecutarSQL(new object[] { "CREATE TABLE empresas(codigo, nombre); INSERT INTO empresas VALUES ('EMP01', 'Uno'), ('EMP02', NULL)" }, out oDatos, out stError));
                Assert.Equal(0, cliente.EjecutarSQL(new object[] { "SELECT codigo, nombre FROM empresas ORDER BY codigo" }, out oDatos, out stError));
                object[] arrFilas = (object[])oDatos;
                Assert.Equal(new object[] { "EMP01", "Uno" }, (object[])arrFilas[0]);
                // A SQL NULL must come back as null, not DBNull, because the server maps IsDBNull
                // columns to null.
                Assert.Equal(new object[] { "EMP02", null }, (object[])arrFilas[1]);
                // An unknown table raises a SqliteException, which the server turns into result 1
                // with its message in stError.
                Assert.Equal(1, cliente.EjecutarSQL(new object[] { "SELECT * FROM noexiste" }, out oDatos, out stError));
                Assert.Contains("noexiste", stError);
            }
        }

        [Fact]
        public void DisposeCierraLaConexion() {
            KNmLinpr cliente = servidor.Conectar("ADMIN");
            cliente.Dispose();
            // After Dispose, a call must fail as a COMException rather than reaching the server.
            Assert.Throws<System.Runtime.InteropServices.COMException>(() => cliente.BuscarFechaServidor());
        }

        [Fact]
        public void AS_GetRecordsYEjecutarSQLSeReconectanYVuelvenAIngresarTrasReiniciarElServidor() {
            // A separate host on its own port, so aborting it leaves the shared fixture running.
            using (Servidor propio = new Servidor())
            using (KNmLinpr registros = propio.Conectar("REGISTROS"))
            using (KNmLinpr sql = propio.Conectar("SQL")) {
                int iErrores;
                object oDueno = "";
                registros.AS_ApplyUpdates("Reinicio", "PAQUETE", -1, out iErrores, ref oDueno);
                // Static packets and the database survive because the new host runs in the same
                // process, but the sessions and their user and company are gone with the old
                // instances.
                propio.Host.Abort();
                propio.Host = KNmLinprWCF.ServidorKNmLinpr.Iniciar(propio.Puerto);

                int iRegistros;
                object oParams = "";
                // The old channel died with the abort; the client is expected to reconnect by
                // itself and still find the packet kept in static state.
                Assert.Equal("PAQUETE", registros.AS_GetRecords("Reinicio", -1, out iRegistros, 0, "", ref oParams, ref oDueno));
                object oDatos;
                string stError;
                Assert.Equal(0, sql.EjecutarSQL(new object[] { "SELECT 1" }, out oDatos, out stError));
                // SQLite gives integer results as long, hence 1L.
                Assert.Equal(new object[] { 1L }, (object[])((object[])oDatos)[0]);
                // With zero inputs Generic returns 0; getting REGISTROS back as the user shows the
                // client logged in again with its original user, since a fresh session would
                // otherwise report no user.
                Assert.Equal(0, registros.Generic(new object[0], out oDatos));
                Assert.Equal("REGISTROS", ((object[])oDatos)[0]);
                Assert.Equal(0, sql.Generic(new object[0], out oDatos));
                Assert.Equal("SQL", ((object[])oDatos)[0]);
            }
        }
    }
}
