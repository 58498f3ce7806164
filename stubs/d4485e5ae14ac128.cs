// Stand-in: the control's hidden strings are handed out through this class, and they are not
// decoded here. cc381ffa3ede662f returns its first argument unchanged; the key is not used.
namespace AltaFen
{
	internal class d4485e5ae14ac128
	{
		internal static string cc381ffa3ede662f(string text,int key)
		{
			return text;
		}
	}
}
