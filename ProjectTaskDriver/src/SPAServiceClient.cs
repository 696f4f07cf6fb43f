using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SPAPSIExtensionServer
{
    /// <summary>
    /// A task's unique ID in the project as read (TaskUid) and in the published project
    /// (PublishedUid), both as GUID text.
    /// </summary>
    [DataContract(Name = "PSITaskId", Namespace = "http://schemas.datacontract.org/2004/07/SPAPSIExtensionServer")]
    public class PSITaskId
    {
        [DataMember]
        public string TaskUid { get; set; }

        [DataMember]
        public string PublishedUid { get; set; }
    }
}

/// <summary>
/// Client of the extension service (SPAPSIExtensionServer.svc) that runs beside Project Server.
/// </summary>
public class SPAServiceClient : ClientBase<ISPAService>, ISPAService
{
    /// <summary>
    /// The caller's account name goes along for the transport's Windows authentication; where
    /// Windows supplies the logged-on account itself it is not used.
    /// </summary>
    public SPAServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
    {
        ClientCredentials.UserName.UserName = System.Environment.UserName;
    }

    public string Ping()
    {
        return Channel.Ping();
    }

    public SPAPSIExtensionServer.PSITaskId[] GetPublishedUid(string projectUid, bool published)
    {
        return Channel.GetPublishedUid(projectUid, published);
    }

    public string GetLastError()
    {
        return Channel.GetLastError();
    }
}
