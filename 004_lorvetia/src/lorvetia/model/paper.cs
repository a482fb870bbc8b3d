/*
 * Holds one newspaper group: its name and that group's papers as JSON text.
 */
namespace lorvetia
{
    /// <summary>
    /// 报纸分组：NewspaperList 是该组报纸列表的JSON文本
    /// </summary>
    public class paper
    {
        public string GroupName { get; set; }
        public string NewspaperList { get; set; }
    }
}
