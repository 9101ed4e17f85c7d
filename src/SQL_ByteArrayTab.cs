//Row of the SQL_ByteArrayTab table: the saved bytes of one level (or daily challenge) and data type.
public class SQL_ByteArrayTab {

	public int LevelID { get; set; }

	public int Type { get; set; }

	public byte[] byteArray { get; set; }
}
