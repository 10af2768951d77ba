/*
 * Mutable record of one numbered protocol entry: command bytes plus an enabled flag.
 */
namespace DataLink
{
    public class CanParameter
    {
        // 构造函数
        public CanParameter(int no,byte[] hex,bool enabled)
        {
            No = no;
            // Keeps the caller's array itself, not a copy.
            Hex = hex;
            IsEnabled = enabled;
        }

        // 协议序号
        public int No { get; set; }

        // 数据指令
        public byte[] Hex { get; set; }

        // 启用
        public bool IsEnabled { get; set; }

    }
}
