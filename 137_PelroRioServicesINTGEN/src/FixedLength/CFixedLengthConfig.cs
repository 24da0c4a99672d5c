/*
 * Three enums with explicit values, so their numbers stay fixed if members are reordered.
 */
namespace PelroRio.Services.INTGEN.FixedLength
{
	public enum padDirection { LEFT = 0, RIGHT = 1, NONE = 2 }
	public enum fieldValueType { DatabaseField = 0, HardCoded = 1, RecordCount = 2 }
	public enum DbSource { DataTable = 0, StoredProcedure = 1, View = 2 }
}
