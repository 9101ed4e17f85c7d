using SQLite;

//Row of the SQL_LevelStarCount table: the stars won on one map level.
//LevelID is the key, so rows read back in level order and a second insert for a level fails.
public class SQL_LevelStarCount {

	[PrimaryKey]
	public int LevelID { get; set; }

	public int LevelStarCount { get; set; }
}
