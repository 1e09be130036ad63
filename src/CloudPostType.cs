/// <summary>
/// Two members only: SQL_RETURN is zero and SQL_NONQUERY is one.
/// </summary>
public enum CloudPostType { SQL_RETURN, SQL_NONQUERY }
