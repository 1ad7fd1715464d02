/// <summary>
/// Network figures of the client machine: Wi-Fi and video bandwidth and loss each way, total delay
/// and loss, control delay and video speed.
/// </summary>
public class NetworkMonitorData
{
	public uint wifi_up_bw;
	public uint wifi_down_bw;
	public ushort wifi_up_loss;
	public ushort wifi_down_loss;
	public uint vtm_up_bw;
	public uint vtm_down_bw;
	public ushort vtm_up_loss;
	public ushort vtm_down_loss;
	public uint total_delay;
	public uint total_loss;
	public ushort control_delay;
	public ushort vtm_speed;
	/// <summary>
	/// Starts at 1000, not 0, so the average reads 1000 until first written.
	/// </summary>
	public long wifi_up_bw_average = 1000; // wifi上行平均带宽
}
