/*
 * Holds one business record as settable properties: an integer id, string identifiers, names and
 * number, a float fee, a type and booking keys. It has no behaviour of its own.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Json;

namespace TorleVex.Model
{
    public class spninfos
    {  
         public int bid { get; set; }
         public string spid { get; set; }
         public string businessname { get; set; }
         public string spnumber { get; set; }
         public float feevalue { get; set; }
         public string businesstype { get; set; }
         public string bookingkeys { get; set; }
    }

}
