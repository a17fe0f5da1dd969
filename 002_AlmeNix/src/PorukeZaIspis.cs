/*
 * Plain data holder with public fields and an empty constructor, and no behavior.
 */
namespace AlmeNix
{
	public class PorukeZaIspis {

		public long id;
		public string zaposleni;
		public int zaposleniId;
		public string poruka;
		public string printer;
		public int printerBroj;

		// konstruktor
		public PorukeZaIspis() {
		}
	}
}
