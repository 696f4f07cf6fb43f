/*
 * Declares a WCF contract of three operations with fixed SOAP action and reply URIs; client
 * endpoint configuration is found under the name ISPAService.
 */
using System;
using System.ServiceModel;

[ServiceContract(ConfigurationName = "ISPAService")]
public interface ISPAService
{
    [OperationContract(Action = "http://tempuri.org/ISPAService/Ping", ReplyAction = "http://tempuri.org/ISPAService/PingResponse")]
    string Ping();

    /// <summary>
    /// Takes the project id as a string, not a Guid.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/ISPAService/GetPublishedUid", ReplyAction = "http://tempuri.org/ISPAService/GetPublishedUidResponse")]
    SPAPSIExtensionServer.PSITaskId[] GetPublishedUid(string projectUid, bool published);

    [OperationContract(Action = "http://tempuri.org/ISPAService/GetLastError", ReplyAction = "http://tempuri.org/ISPAService/GetLastErrorResponse")]
    string GetLastError();
}
