// Client ids (App.ServeruiID) ServerUI tells apart. MCConfig gives 71-76, 156-161 and 162-167 to the referee
// seats and 999 to any other client; WG is taken to be that other client, which gets no result check pop-up.
public static class ServerUIIDEnum
{
    public const int WG = 999;
}
