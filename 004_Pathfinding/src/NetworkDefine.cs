using UnityEngine;

public class NetworkDefine
{
    /// <summary>
    /// 心搏时间 秒
    /// </summary>
    public static float HeartBeatTime = 60f;

    /// <summary>
    /// 接收缓冲区大小
    /// </summary>
    public static int BufferSize = 1024 * 512;

    /// <summary>
    /// 超时断开连接时间
    /// </summary>
    public static float MsgTimeOut = 15f;
}
