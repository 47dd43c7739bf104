/*
 * Pairs a command value with the ServiceItem list row that represents one Windows service.
 */
namespace BrareMex.DirectoryService.Configuration
{
    public class ServiceCntParam
    {
        public ServiceCntCommand    Command;
        /// <summary>
        /// Both fields are public and unset until assigned, so either may be null.
        /// </summary>
        public ServiceItem          Item;
    };
}
