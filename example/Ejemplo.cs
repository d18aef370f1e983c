// La parte del cliente Kactus: mono Ejemplo.exe host:puerto usuario
namespace KNmLinprBD.Ejemplo {
    using System;

    class Programa
    {
        /// <summary>
        /// Expects pArgs[0] as host:puerto and pArgs[1] as the user name; with fewer arguments the
        /// indexing throws IndexOutOfRangeException before anything is sent.
        /// </summary>
        static void Main(string[] pArgs) {
            KNmLinpr cliente = new KNmLinpr();
            cliente.Set_Appserver(pArgs[0], "KNmLinprWCF");
            object oDatos;
            string stError;
            // Only a result of 1 counts as rejection, with stError carrying the reason; any other
            // result goes on and prints oDatos as the login answer.
            if (cliente.ProgramLogin(new object[] { pArgs[1] }, out oDatos, out stError) == 1) {
                Console.WriteLine("ProgramLogin rechazado: " + stError);
                return;
            }
            Console.WriteLine("ProgramLogin: " + Texto(oDatos));

            // iNumero is reused: first as the error count from AS_ApplyUpdates, then as the record
            // count from AS_GetRecords.
            int iNumero;
            // The same variable goes by ref into every AS_* call, so whatever one call leaves in
            // it is what the next call sends.
            object oDueno = "";
            Console.WriteLine("AS_ApplyUpdates: " + Texto(cliente.AS_ApplyUpdates("Empleados", "PAQUETE-EMPLEADOS", -1, out iNumero, ref oDueno)) + ", errores " + iNumero);
            object oParams = new object[] { "Anio", 2026 };
            Console.WriteLine("AS_GetRecords: " + Texto(cliente.AS_GetRecords("Empleados", -1, out iNumero, 0, "", ref oParams, ref oDueno)) + ", registros " + iNumero);
            Console.WriteLine("AS_GetProviderNames: " + Texto(cliente.AS_GetProviderNames()));
            // Reassigned because AS_GetRecords took it by ref and may have replaced the array;
            // from here on it is a single string.
            oParams = "Anio=2026;Mes=12";
            cliente.AS_Execute("Empleados", "CERRAR PERIODO", ref oParams, ref oDueno);
            Console.WriteLine("AS_GetParams: " + Texto(cliente.AS_GetParams("Empleados", ref oDueno)));
            Console.WriteLine("AS_RowRequest: " + Texto(cliente.AS_RowRequest("Empleados", "FILA-7", 1, ref oDueno)));
            Console.WriteLine("AS_DataRequest: " + Texto(cliente.AS_DataRequest("Empleados", new object[] { "uno", "dos" })));
            // Called before Generic, whose output is expected to carry the assigned company.
            cliente.AsignaEmpresa(new object[] { "EMP01" });
            Console.WriteLine("Generic: " + cliente.Generic(new object[] { "CONSULTA", 5 }, out oDatos) + " " + Texto(oDatos));
            Console.WriteLine("BuscarFechaServidor: " + cliente.BuscarFechaServidor());
            cliente.ActualizarSalidas("NMPROG01");
            Console.WriteLine("ActualizarSalidas: NMPROG01");
            cliente.BuscarPathProgramaArreglo(new object[] { "NMPROG01", "NMPROG02" }, "", "A", pArgs[1], out oDatos);
            Console.WriteLine("BuscarPathProgramaArreglo: " + Texto(oDatos));
            Console.WriteLine("GenerarRMT: " + cliente.GenerarRMT(new object[] { "2026", "12" }));
            // Result and error are ignored; IF NOT EXISTS keeps CREATE TABLE from failing when the
            // table already exists, and the SELECT below prints the rows.
            cliente.EjecutarSQL(new object[] { "CREATE TABLE IF NOT EXISTS empresas(codigo, nombre); INSERT INTO empresas VALUES ('EMP01', 'Uno'), ('EMP02', 'Dos')" }, out oDatos, out stError);
            Console.WriteLine("EjecutarSQL: " + cliente.EjecutarSQL(new object[] { "SELECT codigo, nombre FROM empresas" }, out oDatos, out stError) + " " + Texto(oDatos) + stError);
            cliente.Dispose();
        }

        // Un valor legible: los arreglos, elemento por elemento.
        static string Texto(object pValor) {
            // Recursion through Texto makes nested arrays nest, so {"a", {1, 2}} prints as {a, {1,
            // 2}}; a null value gives an empty string through Convert.ToString.
            object[] arrValores = pValor as object[];
            if (arrValores == null) {
                return Convert.ToString(pValor);
            }
            return "{" + string.Join(", ", Array.ConvertAll(arrValores, Texto)) + "}";
        }
    }
}
