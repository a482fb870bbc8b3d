/*
 * Plain holder for three string properties: ID, Name and Num.
 */
namespace lorvetia.adapter
{
   public class New
    {
       public string ID { get; set; }
       public string Name { get; set; }
       public string Num { get; set; }
    }
}
