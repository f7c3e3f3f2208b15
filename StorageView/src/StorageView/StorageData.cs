using System.Collections.Generic;

namespace StorageView
{
   /// this is original data set maintained using ui-hub
   public class StorageData
   {
      /// this is timestamp for the data changes
      public long dataTimeStamp { get; set; }
      public string Esx { get; set; }
      public string LoginName { get; set; }
      public string Error { get; set; }

      /// state is to flag this storage data object is modified or not
      public string State { get; set; }

      public List<Link> Links
      {
         get
         {
            return links;
         }
      }
      
      public Dictionary<string, Host> Id2host
      {
         get
         {
            return id2host;
         }
      }
      
      public Dictionary<string, Datastore> Id2ds
      {
         get
         {
            return id2ds;
         }
      }

      /// <summary>
      /// These collections are created once and only exposed through getters. Callers can change
      /// their contents but can't replace them.
      /// </summary>
      private Dictionary<string, Host> id2host = new Dictionary<string, Host>();
      private Dictionary<string, Datastore> id2ds = new Dictionary<string, Datastore>();
      private List<Link> links = new List<Link>();
   }
}
