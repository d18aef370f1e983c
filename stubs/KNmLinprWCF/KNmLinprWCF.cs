// Stand-in for the Kactus application server, which can't be had here. It hosts the
// IKNmLinprWCF contract over net.tcp and answers each call from its arguments, the session's
// user and company, the providers' kept packets and params, and one in-memory SQLite database.
namespace KNmLinprWCF {
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using KNmLinprBD.ServiceReference;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class ServidorKNmLinpr : IKNmLinprWCF
    {
        static Dictionary<string, object> g_paquetes = new Dictionary<string, object>();
        static Dictionary<string, object> g_parametros = new Dictionary<string, object>();
        static Mono.Data.Sqlite.SqliteConnection g_baseDatos = new Mono.Data.Sqlite.SqliteConnection("Data Source=:memory:");
        string g_usuario;
        string g_empresa;

        static ServidorKNmLinpr() {
            g_baseDatos.Open();
        }

        public static ServiceHost Iniciar(int pIntPuerto) {
            ServiceHost host = new ServiceHost(typeof(ServidorKNmLinpr));
            host.AddServiceEndpoint(typeof(IKNmLinprWCF), new NetTcpBinding(SecurityMode.None), "net.tcp://127.0.0.1:" + pIntPuerto + "/KNmLinprWCF");
            host.Open();
            return host;
        }

        static void Main(string[] pArgs) {
            int iPuerto = pArgs.Length > 0 ? int.Parse(pArgs[0]) : 8733;
            ServiceHost host = Iniciar(iPuerto);
            Console.WriteLine("KNmLinprWCF escucha en net.tcp://127.0.0.1:" + iPuerto + "/KNmLinprWCF");
            Console.In.ReadToEnd();
            host.Close();
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData) {
            lock (g_paquetes) {
                g_paquetes[ProviderName] = Delta;
            }
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData) {
            lock (g_paquetes) {
                if (!g_paquetes.ContainsKey(ProviderName)) {
                    throw new FaultException("Proveedor desconocido: " + ProviderName);
                }
                RecsOut = 1;
                return g_paquetes[ProviderName];
            }
        }

        public object AS_DataRequest(string ProviderName, object[] Data) {
            return string.Join(",", Data);
        }

        public object AS_GetProviderNames() {
            lock (g_paquetes) {
                return string.Join(",", g_paquetes.Keys);
            }
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData) {
            lock (g_parametros) {
                object oParams;
                g_parametros.TryGetValue(ProviderName, out oParams);
                return oParams;
            }
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData) {
            return Row;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData) {
            Console.WriteLine("AS_Execute " + ProviderName + ": " + CommandText);
            lock (g_parametros) {
                g_parametros[ProviderName] = Params;
            }
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError) {
            string stUsuario = pDataIN != null && pDataIN.Length > 0 ? Convert.ToString(pDataIN[0]) : "";
            if (stUsuario == "") {
                pDataOUT = null;
                pStError = "Se requiere un usuario para ingresar";
                return 1;
            }
            g_usuario = stUsuario;
            pDataOUT = new object[] { stUsuario };
            pStError = "";
            return 0;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT) {
            List<object> lsDatos = new List<object> { g_usuario, g_empresa };
            lsDatos.AddRange(pDataIN);
            pDataOUT = lsDatos.ToArray();
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor() {
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg) {
            Console.WriteLine("ActualizarSalidas " + g_usuario + ": " + pStCodProg);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT) {
            string stCarpeta = System.IO.Path.GetDirectoryName(typeof(ServidorKNmLinpr).Assembly.Location);
            pDataOUT = new object[pArrPrograma.Length];
            for (int i = 0; i < pArrPrograma.Length; i++) {
                pDataOUT[i] = System.IO.Path.Combine(stCarpeta, pArrPrograma[i] + ".exe");
            }
        }

        public int GenerarRMT(object[] pDataIN) {
            Console.WriteLine("GenerarRMT: " + string.Join(",", pDataIN));
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN) {
            g_empresa = Convert.ToString(pDataIN[0]);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError) {
            List<object> lsFilas = new List<object>();
            try {
                lock (g_baseDatos) {
                    using (Mono.Data.Sqlite.SqliteCommand comando = new Mono.Data.Sqlite.SqliteCommand(Convert.ToString(pDataIN[0]), g_baseDatos))
                    using (Mono.Data.Sqlite.SqliteDataReader lector = comando.ExecuteReader()) {
                        while (lector.Read()) {
                            object[] fila = new object[lector.FieldCount];
                            for (int i = 0; i < fila.Length; i++) {
                                fila[i] = lector.IsDBNull(i) ? null : lector.GetValue(i);
                            }
                            lsFilas.Add(fila);
                        }
                    }
                }
            }
            catch (Mono.Data.Sqlite.SqliteException ex) {
                pDataOUT = null;
                pStError = ex.Message;
                return 1;
            }
            pDataOUT = lsFilas.ToArray();
            pStError = "";
            return 0;
        }
    }
}
