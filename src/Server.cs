//The game server; Init sets its address
public static class Server
{
	public static string host;
}
