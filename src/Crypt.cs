//The encoding of saved values (BIKE_n, NoRepair)
public static class Crypt
{
	public static string Encrypt (string value){
		return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value));
	}
}
