/// <summary>
/// The rows that ParseScript downloads, one a Parse object, in the order of its columns. The
/// query's callback adds them on another thread, so readers lock the table while they read it.
/// </summary>
public class DataTable : System.Data.DataTable
{
	public void AddRow (object[] values)
	{
		lock (this) {
			Rows.Add (values);
		}
	}
}
