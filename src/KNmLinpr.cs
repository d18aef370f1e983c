#pragma warning disable 1591

namespace KNmLinprBD {
    using System.ServiceModel;
    using System.Runtime.InteropServices;
    using System;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("A7D9FF32-178F-4B53-AC3D-01189B822778")]
    public interface IKNmLinpr
    {
        void Set_Appserver(string valueA, string valueB);
        int ProgramLogin( object p_data_in,out object p_data_out,out string p_txtError );
        int Generic( object pDataIN,out object pDataOUT );
        System.DateTime BuscarFechaServidor();
        void ActualizarSalidas( string pStCodProg );
        void BuscarPathProgramaArreglo( object pArrPrograma,string pStParams, string pStTipUsua, string pStCodUsua,out object pDataOUT );
        int GenerarRMT( object pDataIN );
        void AsignaEmpresa( object pDataIN );
        int EjecutarSQL( object pDataIN,out object pDataOUT,out string pStError );
    }
    

    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("1077C582-9224-40BC-97F2-C3CBBBD76F33")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ProgIdAttribute("KNmLinprBD.KNmLinpr")]
    public class KNmLinpr : IKNmLinpr, System.IDisposable, Midas.IAppServer
    {

        private ServiceReference.IKNmLinprWCF com;

        string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
    	object g_data_in;
    	object g_data_out;
    	string g_Txterror;
    	string g_valueA;
    	string g_valueB;
        public KNmLinpr() { }

        private void InicializaServer() {
            Set_Appserver(g_valueA, g_valueB);
            if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == (int)1) {
                throw new System.Runtime.InteropServices.COMException(g_Txterror);
            }
        }

        public void Set_Appserver(string valueA, string valueB) {
            g_valueA = valueA;
            g_valueB = valueB;
            com = new KactusDiscovery.ServiceWrapper<KNmLinprBD.ServiceReference.IKNmLinprWCF>(valueA, valueB).Channel;
        }

        public object AS_ApplyUpdates(string ProviderName,object Delta,int MaxErrors,out int ErrorCount,ref object OwnerData) {
        	try	{
                object pData;
                pData = this.com.AS_ApplyUpdates( ProviderName,Delta,MaxErrors,out ErrorCount,ref OwnerData);
                if (pData == null) {
                    return DBNull.Value;
                } else {
                    return pData;
                }
        	}
        	catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
        	}
            catch (System.ServiceModel.CommunicationException ex) {
                InicializaServer();
                object pData;
                pData = this.com.AS_ApplyUpdates( ProviderName,Delta,MaxErrors,out ErrorCount,ref OwnerData);
                if (pData == null) {
                    return DBNull.Value;
                } else {
                    return pData;
                }
            }
            catch (System.TimeoutException ex) {
                InicializaServer();
                object pData;
                pData = this.com.AS_ApplyUpdates( ProviderName,Delta,MaxErrors,out ErrorCount,ref OwnerData);
                if (pData == null) {
                    return DBNull.Value;
                } else {
                    return pData;
                }
            }          
        	catch (System.Exception ex) { 
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
        	}
        }

        public object AS_GetRecords(string ProviderName,int Count,out int RecsOut,int Options,string CommandText,ref object Params,ref object OwnerData) {
        	if (CommandText == null) {
        		CommandText = "";
        	}
        	if (Params is System.DBNull) {
        		Params = "";
        	}
        	object[] arrParams;
            if (Params is object[] && !(Params is System.DBNull)) {
                arrParams = ((object[])(Params));
            } else {
        		arrParams = new object[1];
        		arrParams[0] = Params;
        	}
        	
        	try	{
                object pData;
                pData = this.com.AS_GetRecords( ProviderName, Count, out RecsOut, Options, CommandText, ref arrParams, ref OwnerData);
                Params = "";
                return pData;
        	}
        	catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
        	}
            catch (System.ServiceModel.CommunicationException ex) {
                InicializaServer();
                object pData;
                pData = this.com.AS_GetRecords( ProviderName, Count, out RecsOut, Options, CommandText, ref arrParams, ref OwnerData);
                Params = "";
                return pData;
            }
            catch (System.TimeoutException ex) {
                InicializaServer();
                object pData;
                pData = this.com.AS_GetRecords( ProviderName, Count, out RecsOut, Options, CommandText, ref arrParams, ref OwnerData);
                Params = "";
                return pData;
            }
        	catch (System.Exception ex) { 
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
        	}
        }

        public object AS_DataRequest(string ProviderName,object Data) {
        	object[] pData;
        	if (!(Data is System.DBNull)) {
        		pData = ((object[])(Data));
        	} else {
        		pData = new object[1];
        		pData[0] = "";
        	}
        
        	try	{
                return this.com.AS_DataRequest( ProviderName,pData);
        	}
        	catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
        	}
            catch (System.ServiceModel.CommunicationException ex) {
                InicializaServer();
                return this.com.AS_DataRequest( ProviderName,pData);
            }
            catch (System.TimeoutException ex) { throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
        	catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
        	}
        }

        public object AS_GetProviderNames() {
        	try	{
                return this.com.AS_GetProviderNames();
        	}
        	catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
        	}
            catch (System.ServiceModel.CommunicationException ex) {
                InicializaServer();
                return this.com.AS_GetProviderNames();
            }
            catch (System.TimeoutException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
        	catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
        	}
        }

        public object AS_GetParams(string ProviderName,ref object OwnerData) {
        	try	{
                return this.com.AS_GetParams( ProviderName,ref OwnerData);
        	}
        	catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
        	}
            catch (System.ServiceModel.CommunicationException ex) {
                InicializaServer();
                return this.com.AS_GetParams( ProviderName,ref OwnerData);
            }
            catch (System.TimeoutException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
        	catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
        	}
        }

        public object AS_RowRequest(string ProviderName,object Row,int RequestType,ref object OwnerData) {
        	try	
            {
                return this.com.AS_RowRequest( ProviderName, Row, RequestType, ref OwnerData);
        	}
        	catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
        	}
            catch (System.ServiceModel.CommunicationException ex) {
                InicializaServer();
                return this.com.AS_RowRequest( ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.TimeoutException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
        	catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
        	}
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData) {
        	try	{
                this.com.AS_Execute(ProviderName,CommandText,ref Params,ref OwnerData);
        	}
        	catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
        	}
            catch (System.ServiceModel.CommunicationException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
        	}
            catch (System.TimeoutException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
        	catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
        	}
        }

    	public int ProgramLogin( object p_data_in,out object p_data_out,out string p_txtError ) {
    		try {
    			g_data_in = p_data_in;
    			Object[] pData;
    			pData = ((object[])(p_data_in));
    			Object[] pRObject;
            	Int32 iResult = this.com.ProgramLogin( pData , out pRObject , out p_txtError );
                p_data_out = pRObject;
                return iResult;
    		}
    		catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
    		}
            catch (System.ServiceModel.CommunicationException ex) {
    			p_data_out = 0;
    			p_txtError = ex.Message;
    			return 0;
            }
            catch (System.TimeoutException ex) {
    			p_data_out = 0;
    			p_txtError = ex.Message;
    			return 0;
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
    	}

		public int Generic( object pDataIN, out object pDataOUT ) {
			object[] pArrIN;
    		if (pDataIN is System.DBNull) {
    			pArrIN = new object[1];
    			pArrIN[0] = "";
    		} else {
    			pArrIN = ((object[])(pDataIN));
    		}
    		
    		try	{
                object[] pData;
                int iResult = this.com.Generic( pArrIN , out pData);
                pDataOUT = pData;
                return iResult;
    		}
    		catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
    		}
            catch (System.ServiceModel.CommunicationException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
    		}
            catch (System.TimeoutException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + Message);
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }
        
        public System.DateTime BuscarFechaServidor() { 
            try	{
                return this.com.BuscarFechaServidor();
            }
            catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        
        public void ActualizarSalidas(string pStCodProg) {
            try	{
                this.com.ActualizarSalidas(pStCodProg) ;
            }
            catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        
        public void BuscarPathProgramaArreglo(object pArrPrograma,string pStParams, string pStTipUsua, string pStCodUsua,out object pDataOUT) { 
            try	{
                object[] pArrP = ((object[])(pArrPrograma));
                object[] pData;
                this.com.BuscarPathProgramaArreglo( pArrP,pStParams,pStTipUsua,pStCodUsua,out pData);
                pDataOUT = pData;
            }
            catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        
         public int GenerarRMT( object pDataIN ) {
            try	{
                object[] pArrIN = ((object[])(pDataIN));
                int iResult = this.com.GenerarRMT( pArrIN );
                return iResult;
            }
            catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        
        public void AsignaEmpresa(object pDataIN) { 
            try	{
                object[] pArrIN = ((object[])(pDataIN));
                this.com.AsignaEmpresa( pArrIN) ;
            }
            catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        
        public int EjecutarSQL( object pDataIN,out object pDataOUT,out string pStError) { 
            try	{
                object[] pArrIN = ((object[])(pDataIN));
                object[] pData;
                int iResult = this.com.EjecutarSQL( pArrIN, out pData, out pStError);
                pDataOUT = pData;
                return iResult;
            }
            catch (System.ServiceModel.FaultException ex) {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex) {
                InicializaServer();
                object[] pArrIN = ((object[])(pDataIN));
                object[] pData;
                int iResult = this.com.EjecutarSQL( pArrIN, out pData, out pStError);
                pDataOUT = pData;
                return iResult;
            }
            catch (System.TimeoutException ex) {
                InicializaServer();
                object[] pArrIN = ((object[])(pDataIN));
                object[] pData;
                int iResult = this.com.EjecutarSQL( pArrIN, out pData, out pStError);
                pDataOUT = pData;
                return iResult;
            }
            catch (System.Exception ex) {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        
        private void OnChannelFaulted(object sender, System.EventArgs e) {
        }
        
        public void Dispose() {
            if ((this.com != null)) {
                if ((((System.ServiceModel.IClientChannel)(this.com)).State == System.ServiceModel.CommunicationState.Faulted)) {
                    ((System.ServiceModel.IClientChannel)(this.com)).Abort();
                }
                else {
                    ((System.ServiceModel.ICommunicationObject)(((System.ServiceModel.IClientChannel)(this.com)))).Close();
                }
            }
        }
    }
}
namespace KNmLinprBD.ServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://kactus", ConfigurationName="ServiceReference.IKNmLinprWCF", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IKNmLinprWCF {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/AS_ApplyUpdates", ReplyAction="http://kactus/IKNmLinprWCF/AS_ApplyUpdatesResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/AS_GetRecords", ReplyAction="http://kactus/IKNmLinprWCF/AS_GetRecordsResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/AS_DataRequest", ReplyAction="http://kactus/IKNmLinprWCF/AS_DataRequestResponse")]
        object AS_DataRequest(string ProviderName, object[] Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/AS_GetProviderNames", ReplyAction="http://kactus/IKNmLinprWCF/AS_GetProviderNamesResponse")]
        object AS_GetProviderNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/AS_GetParams", ReplyAction="http://kactus/IKNmLinprWCF/AS_GetParamsResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        object AS_GetParams(string ProviderName, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/AS_RowRequest", ReplyAction="http://kactus/IKNmLinprWCF/AS_RowRequestResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/AS_Execute", ReplyAction="http://kactus/IKNmLinprWCF/AS_ExecuteResponse")]
        void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/ProgramLogin", ReplyAction="http://kactus/IKNmLinprWCF/ProgramLoginResponse")]
        int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/Generic", ReplyAction="http://kactus/IKNmLinprWCF/GenericResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        int Generic(object[] pDataIN, out object[] pDataOUT);

        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/BuscarFechaServidor", ReplyAction="http://kactus/IKNmLinprWCF/BuscarFechaServidorResponse")]
        System.DateTime BuscarFechaServidor();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/ActualizarSalidas", ReplyAction="http://kactus/IKNmLinprWCF/ActualizarSalidasResponse")]
        void ActualizarSalidas(string pStCodProg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/BuscarPathProgramaArreglo", ReplyAction="http://kactus/IKNmLinprWCF/BuscarPathProgramaArregloResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/GenerarRMT", ReplyAction="http://kactus/IKNmLinprWCF/GenerarRMTResponse")]
        int GenerarRMT(object[] pDataIN);

        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/AsignaEmpresa", ReplyAction="http://kactus/IKNmLinprWCF/AsignaEmpresaResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        void AsignaEmpresa(object[] pDataIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmLinprWCF/EjecutarSQL", ReplyAction="http://kactus/IKNmLinprWCF/EjecutarSQLResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError);
    }
}
#pragma warning restore 1591
