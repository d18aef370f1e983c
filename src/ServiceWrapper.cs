namespace KactusDiscovery {

    // Abre el canal WCF (net.tcp, con sesion) al servicio pStServicio del servidor de aplicaciones pStServidor (host:puerto).
    public class ServiceWrapper<T>
    {
        private T canal;

        public ServiceWrapper(string pStServidor, string pStServicio) {
            System.ServiceModel.ChannelFactory<T> fabrica = new System.ServiceModel.ChannelFactory<T>(
                new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.None),
                new System.ServiceModel.EndpointAddress("net.tcp://" + pStServidor + "/" + pStServicio));
            canal = fabrica.CreateChannel();
        }

        public T Channel {
            get { return canal; }
        }
    }
}
