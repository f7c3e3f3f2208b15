namespace StorageView
{
    /// <summary>
    /// information about servers
    /// </summary>
    public class Host
    {
        // address
        public string Address { get; set; }

        // id
        public string Id { get; set; }

        // Default constructor
        public Host()
        {
            // The default is a local host with id "0".
            Address = "localhost";
            Id = "0";
        }

        // Two param constructor
        public Host(string addr, string id)
        {
            Address = addr;
            Id = id;
        }
    }
}
