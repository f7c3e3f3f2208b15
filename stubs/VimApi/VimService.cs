// Stand-in for VimService, the vSphere Web Services SDK proxy, and for the vCenter or ESX server it
// talks to. vCenter commands other machines and is not rebuilt here: this class answers from an
// inventory file, one per server, named after the host of Url (for example vc.lab.local.xml) and kept
// beside this assembly. The file holds the server's user and password, its inventory tree of managed
// objects with their properties, and the performance samples of each object. A traversal (an object
// spec with a select set) walks the whole tree below its object.
// A Url whose host has no inventory file fails as an unreachable host does; a wrong user or password
// fails as a rejected login does; a call before login fails as an unauthenticated session does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VimApi
{
    public class VimService
    {
        private Inventory inventory;
        private bool loggedIn;

        public string Url { get; set; }

        public ServiceContent RetrieveServiceContent(ManagedObjectReference serviceInstance)
        {
            Inventory inv = Load();
            ServiceContent content = new ServiceContent();
            content.rootFolder = inv.root.Reference();
            content.propertyCollector = new ManagedObjectReference { type = "PropertyCollector", Value = "propertyCollector" };
            content.sessionManager = new ManagedObjectReference { type = "SessionManager", Value = "SessionManager" };
            content.perfManager = inv.perfManager == null ? null : inv.perfManager.Reference();
            return content;
        }

        public void Login(ManagedObjectReference sessionManager, string userName, string password, string locale)
        {
            Inventory inv = Load();
            if (userName != inv.user || password != inv.password)
            {
                throw new SoapException("Cannot complete login due to an incorrect user name or password.", SoapException.ClientFaultCode);
            }
            loggedIn = true;
        }

        public void Logout(ManagedObjectReference sessionManager)
        {
            CheckSession();
            loggedIn = false;
        }

        /// <summary>
        /// For each object spec, the object itself (unless skipped) and, when it has a select set,
        /// every object of the inventory below it; of those, each object whose type a property spec
        /// names, with the property paths that spec asks for and the object holds.
        /// </summary>
        public ObjectContent[] RetrieveProperties(ManagedObjectReference collector, PropertyFilterSpec[] specSet)
        {
            CheckSession();
            List<ObjectContent> result = new List<ObjectContent>();
            foreach (PropertyFilterSpec spec in specSet)
            {
                foreach (ObjectSpec objectSpec in spec.objectSet)
                {
                    InventoryObject start = Find(objectSpec.obj);
                    if (start == null)
                    {
                        throw new SoapException("The object has already been deleted or has not been completely created", SoapException.ClientFaultCode);
                    }
                    IEnumerable<InventoryObject> found = (objectSpec.selectSet != null && objectSpec.selectSet.Length > 0)
                        ? start.Walk() : new[] { start };
                    foreach (InventoryObject o in found)
                    {
                        if (objectSpec.skip && o == start)
                        {
                            continue;
                        }
                        foreach (PropertySpec propertySpec in spec.propSet.Where(p => p.type == o.type))
                        {
                            string[] paths = propertySpec.pathSet ?? new string[0];
                            result.Add(new ObjectContent
                            {
                                obj = o.Reference(),
                                propSet = (o.property ?? new DynamicProperty[0]).Where(p => paths.Contains(p.name)).ToArray()
                            });
                        }
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// The metrics (counter and instance) for which the inventory holds samples of the entity.
        /// </summary>
        public PerfMetricId[] QueryAvailablePerfMetric(ManagedObjectReference perfManager, ManagedObjectReference entity,
            DateTime beginTime, bool beginTimeSpecified, DateTime endTime, bool endTimeSpecified, int intervalId, bool intervalIdSpecified)
        {
            CheckSession();
            InventoryObject o = Find(entity);
            if (o == null || o.sample == null)
            {
                return new PerfMetricId[0];
            }
            return o.sample.Select(s => new PerfMetricId { counterId = s.counterId, instance = s.instance ?? "" }).ToArray();
        }

        /// <summary>
        /// One entity metric per query spec, with a series for each asked metric that has samples.
        /// </summary>
        public PerfEntityMetricBase[] QueryPerf(ManagedObjectReference perfManager, PerfQuerySpec[] querySpec)
        {
            CheckSession();
            List<PerfEntityMetricBase> result = new List<PerfEntityMetricBase>();
            foreach (PerfQuerySpec spec in querySpec)
            {
                InventoryObject o = Find(spec.entity);
                List<PerfMetricSeries> series = new List<PerfMetricSeries>();
                foreach (PerfMetricId id in spec.metricId ?? new PerfMetricId[0])
                {
                    foreach (PerfSample s in (o == null || o.sample == null) ? new PerfSample[0] : o.sample)
                    {
                        if (s.counterId == id.counterId && (s.instance ?? "") == (id.instance ?? ""))
                        {
                            series.Add(new PerfMetricIntSeries { id = id, value = s.Values() });
                        }
                    }
                }
                result.Add(new PerfEntityMetric { entity = spec.entity, value = series.ToArray() });
            }
            return result.ToArray();
        }

        private void CheckSession()
        {
            if (!loggedIn)
            {
                throw new SoapException("The session is not authenticated.", SoapException.ClientFaultCode);
            }
        }

        private InventoryObject Find(ManagedObjectReference mor)
        {
            if (mor == null)
            {
                return null;
            }
            Inventory inv = Load();
            return inv.root.Walk().Concat(inv.perfManager == null ? new InventoryObject[0] : new[] { inv.perfManager })
                .FirstOrDefault(o => o.type == mor.type && o.id == mor.Value);
        }

        private Inventory Load()
        {
            if (inventory == null)
            {
                string host = new Uri(Url).Host;
                string file = Path.Combine(Path.GetDirectoryName(typeof(VimService).Assembly.Location), host + ".xml");
                if (!File.Exists(file))
                {
                    throw new WebException("Unable to connect to the remote server",
                        new SocketException((int)SocketError.HostNotFound), WebExceptionStatus.ConnectFailure, null);
                }
                using (FileStream stream = File.OpenRead(file))
                {
                    inventory = (Inventory)new XmlSerializer(typeof(Inventory)).Deserialize(stream);
                }
            }
            return inventory;
        }
    }

    /// <summary>
    /// A server's inventory file: its login, the root folder of its inventory tree and its
    /// performance manager, which holds the performance counters.
    /// </summary>
    [XmlRoot("inventory")]
    public class Inventory
    {
        [XmlAttribute]
        public string user;
        [XmlAttribute]
        public string password;
        public InventoryObject root;
        public InventoryObject perfManager;
    }

    /// <summary>
    /// A managed object: its type and id, its properties by path, its performance samples and the
    /// objects below it.
    /// </summary>
    [XmlInclude(typeof(ManagedObjectReference)), XmlInclude(typeof(ManagedObjectReference[])),
     XmlInclude(typeof(PerfCounterInfo[])), XmlInclude(typeof(DatastoreSummary)), XmlInclude(typeof(HostHardwareInfo)),
     XmlInclude(typeof(VirtualMachinePowerState)), XmlInclude(typeof(VirtualHardware)), XmlInclude(typeof(ResourceAllocationInfo)),
     XmlInclude(typeof(VirtualMachineQuickStats)), XmlInclude(typeof(GuestDiskInfo[])), XmlInclude(typeof(VirtualMachineSnapshotTree[]))]
    public class InventoryObject
    {
        [XmlAttribute]
        public string type;
        [XmlAttribute]
        public string id;
        [XmlElement]
        public DynamicProperty[] property;
        [XmlElement]
        public PerfSample[] sample;
        [XmlElement("object")]
        public InventoryObject[] children;

        public ManagedObjectReference Reference()
        {
            return new ManagedObjectReference { type = type, Value = id };
        }

        public IEnumerable<InventoryObject> Walk()
        {
            yield return this;
            foreach (InventoryObject child in children ?? new InventoryObject[0])
            {
                foreach (InventoryObject o in child.Walk())
                {
                    yield return o;
                }
            }
        }
    }

    /// <summary>
    /// The samples of one counter and instance of an object, as space-separated numbers.
    /// </summary>
    public class PerfSample
    {
        [XmlAttribute]
        public int counterId;
        [XmlAttribute]
        public string instance;
        [XmlText]
        public string values;

        public long[] Values()
        {
            return (values ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).ToArray();
        }
    }
}
