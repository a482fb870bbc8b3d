namespace TorleVex.Model
{
    /// <summary>
    /// 短彩信提示内容（只以列表出现，没有成员被读取）
    /// </summary>
    public class smsCode
    {
    }
}
