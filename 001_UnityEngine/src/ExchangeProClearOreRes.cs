using System.Runtime.InteropServices;


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExchangeProClearOreRes
{
    /**< 命令执行结果, 0: 成功, 其他: 参考附录中错误码列表 */
    public byte res;
}
