/*
 * Pairs a header caption with the adapter supplying that section's rows.
 */
using Android.Widget;

namespace lorvetia.adapter
{
    public class Section
    {
        public string Caption { get; set; }
        public BaseAdapter Adapter { get; set; }
    }
}
