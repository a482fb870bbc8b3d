/*
 * One newspaper on the user's shelf: its id, display name, logo url and the time it was added.
 */
using System;

namespace lorvetia
{
    /// <summary>
    /// 报架上的报纸
    /// </summary>
    public class paperfile
    {
        public string NewsPaperID { get; set; }
        public string NewsPaperName { get; set; }
        public string NewsPaperLogo { get; set; }
        public DateTime AddTime { get; set; }
    }
}
