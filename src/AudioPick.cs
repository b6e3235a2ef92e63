// Auido groups pick modes
public enum AudioPickSubItemMode
{
	/// <summary>
	/// Disabled has the value zero, so it is the default of an unset field.
	/// </summary>
	Disabled,
	Random,
	RandomNotSameTwice,
	Sequence,
	SequenceWithRandomStart,
	AllSimultaneously,
	TwoSimultaneously
}

public enum AudioSubItemType
{
	Clip,
	Item
}
