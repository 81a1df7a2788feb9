/// <summary>
/// Defines plain enumerations with explicit values counting up from zero, mostly global and one
/// inside the UnityEngine namespace.
/// </summary>
public enum BarType
{
	Navigation = 0,
	Menu = 1,
	Status = 2,
	Popup = 3,
}

internal enum OpenDialog
{
	None = 0,
	Examples = 1,
	Help = 2,
}

namespace UnityEngine
{
	public enum BaseColor
	{
		Black = 0,
		White = 1,
		Red = 2,
		Green = 3,
		Blue = 4,
		Yellow = 5,
		Gray = 6,
		Orange = 7,
		Block = 8,
		LightGray = 9,
		LightGray2 = 10,
		Blue2 = 11,
	}
}
