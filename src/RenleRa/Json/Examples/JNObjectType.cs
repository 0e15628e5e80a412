namespace RenleRa.Json.Examples
{
	/// <summary>
	/// Kind of the sample object model.
	/// </summary>
	public enum JNObjectType
	{
		BaseClass,
		SubClass
	}
}
