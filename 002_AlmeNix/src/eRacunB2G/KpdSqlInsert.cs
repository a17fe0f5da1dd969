namespace AlmeNix.eRacunB2G
{
	public partial class KpdSqlInsert
	{
		#region SQL insert/update
		#endregion
	}
}
