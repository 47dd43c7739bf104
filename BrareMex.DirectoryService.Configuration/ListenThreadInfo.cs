/*
 * Carries one received datagram's ASCII text and its sender's address from the UDP listener to its
 * handler.
 */
namespace BrareMex.DirectoryService.Configuration
{
    public class ListenThreadInfo
    {
        public string ResponseText;
        public string RemoteIPAddress;

        public ListenThreadInfo(string Response, string IPAddress)
        {
            ResponseText = Response;
            RemoteIPAddress = IPAddress;
        }
    }
}
