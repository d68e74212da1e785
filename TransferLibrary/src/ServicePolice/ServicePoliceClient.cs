using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace TransferLibrary.ServicePolice
{
    // Merkez police servisinin sozlesmesi: havuzdaki policeleri kaydeder, kaydedilen sayisini doner.
    [ServiceContract]
    public interface IServicePolice
    {
        [OperationContract]
        int PoliceKaydet(List<PoliceSurrogate> policeler);
    }

    // Merkez police servisinin istemcisi (servis referansinin istemci tarafi).
    public class ServicePoliceClient : ClientBase<IServicePolice>, IServicePolice
    {
        public ServicePoliceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Each call goes over the channel that ClientBase opens. The caller closes the client
        /// after use, as havuzGonder does.
        /// </summary>
        public int PoliceKaydet(List<PoliceSurrogate> policeler)
        {
            return Channel.PoliceKaydet(policeler);
        }
    }
}
