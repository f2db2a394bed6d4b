/*
 * Runs the process as a Windows service hosting a single TwUnionPayService instance.
 */
using System.ServiceProcess;

namespace UnionPayService
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new TwUnionPayService() 
			};
            // Blocks until the service stops.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
