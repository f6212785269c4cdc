namespace GameLogic.Framework
{
    /// <summary>
    /// 응답 대기 상태
    /// </summary>
    public class WaitStatus
    {
    }
}
