/*
 * Plain data holder that GumbStolManager fills from one GUMB_STOLOVI row; coordinates, colours and
 * font settings stay strings, and the image is decoded.
 */
namespace AlmeNix
{
	internal class GumbStol
	{
		public long stolId;

		public string gumbName;

		public string natpis;

		public string nazivStola;

		public string x;

		public string y;

		public string slika;

		public System.Drawing.Image slikaBlob;

		public string boja;

		public string velicinaFonta;

		public string bojaFonta;

		public string pozicijaTeksta;

		public GumbStol()
		{
		}
	}
}
