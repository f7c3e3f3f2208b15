// Stand-in for the Windows service manager that System.ServiceProcess.ServiceController talks to.
// There is no service manager on this machine, so it reports the services installed here: none.
// Only the members that StorageView's Utils.CheckService uses are present.
namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController
    {
        public string ServiceName { get; private set; }

        public ServiceControllerStatus Status { get; private set; }

        /// <summary>
        /// The services installed on this machine; there is no service manager, so none.
        /// </summary>
        public static ServiceController[] GetServices()
        {
            return new ServiceController[0];
        }

        public void Start()
        {
            throw new InvalidOperationException(string.Format("Cannot start service {0}: there is no service manager", ServiceName));
        }
    }
}
